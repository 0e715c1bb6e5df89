/// <summary>
/// The keys under which progress is saved in PlayerPrefs, and the game's fixed numbers and texts.
/// </summary>
public static class GameDataBase
{
	public const string LevelCleared = "LevelCleared";
	public const string SelectedLevel = "SelectedLevel";
	public const string SelectedPlayer = "SelectedPlayer";

	// Three environments of ten levels each.
	public const int NumberOfLevelinEnvoirment = 10;

	// The reward that MainMenuHadler hands on to LevelSelection when its video has been watched.
	public const int VideoForUnLockLevel = 1;

	// [1] is shown when the player falls into the water.
	public static string[] Level_FailText = { "Level Failed", "You Fell Into The Water" };
}
