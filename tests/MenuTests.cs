/*
 * Checks the main menu through its buttons and handlers: which levels and environments open for a
 * saved progress, choosing an environment and going back, unlocking by video with and without one,
 * selecting a level into Gameplay, and the character and bicycle colour choices with what they
 * save.
 */
using System.Linq;
using RENVIREL;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    static Menus Menus => MainMenuHadler.Instance.menus;

    /// <summary>
    /// The panel is activated only after the load, so its scripts wake with LevelCleared already
    /// saved.
    /// </summary>
    static LevelSelection OpenLevelSelection(int levelCleared)
    {
        Load(Scenes.MainMenu, GameDataBase.LevelCleared, levelCleared);
        Menus.LevelSelectionPanel.SetActive(true);
        return Menus.LevelSelectionPanel.GetComponent<LevelSelection>();
    }

    static PlayerSelection OpenPlayerSelection()
    {
        SceneManager.LoadScene(Scenes.MainMenu);
        Menus.PlayerSelectionPanel.SetActive(true);
        return Menus.PlayerSelectionPanel.GetComponent<PlayerSelection>();
    }

    /// <summary>
    /// Reads activeSelf, not activeInHierarchy, so a part counts as shown by its own flag even
    /// under a hidden parent.
    /// </summary>
    static bool[] Shown(params Component[] parts) => parts.Select(p => p.gameObject.activeSelf).ToArray();

    /// <summary>
    /// Both are needed, since every lock is built with no sprite and its button not interactable.
    /// </summary>
    static bool VideoMarked(LevelSelection levels, int level) =>
        levels.LockedLevels[level].GetComponent<Image>().sprite == levels.videoicon && levels.LockedLevels[level].GetComponent<Button>().interactable;

    [Theory]
    [InlineData(0, true, true)]
    [InlineData(12, false, true)]
    [InlineData(29, false, false)]
    public void LevelSelectionOpensOnTheSavedProgress(int cleared, bool environment2Locked, bool environment3Locked)
    {
        var levels = OpenLevelSelection(cleared);
        var environments = new[] { levels.Envoirment1, levels.Envoirment2, levels.Envoirment3 };
        for (int i = 0; i < environments.Length * GameDataBase.NumberOfLevelinEnvoirment; i++)
        {
            // For 12, indices 0 to 12 are playable, 13 to 29 locked, and 13 carries the video
            // mark; for 29 all 30 are playable and no index gets the mark.
            Assert.Equal(i <= cleared, levels.UnlockedLevels[i].activeSelf);
            Assert.Equal(i > cleared, levels.LockedLevels[i].activeSelf);
            Assert.Equal(i == cleared + 1, VideoMarked(levels, i));
            // Index i sits under environment i / 10, so index 13 goes under Envoirment2.
            Assert.Same(environments[i / GameDataBase.NumberOfLevelinEnvoirment], levels.UnlockedLevels[i].transform.parent);
            Assert.Same(environments[i / GameDataBase.NumberOfLevelinEnvoirment], levels.LockedLevels[i].transform.parent);
        }
        // 12 cleared opens the second environment but not the third; 29 opens both.
        Assert.Equal(new[] { environment2Locked, environment3Locked }, Shown(levels.LockEvr2, levels.LockEvr3));
    }

    [Fact]
    public void ChoosingAnEnvironmentAndGoingBack()
    {
        var levels = OpenLevelSelection(12);
        levels.BtnEvr2.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(new[] { false, true, false }, Shown(levels.Envoirment1, levels.Envoirment2, levels.Envoirment3));
        // Choosing hides all three environment buttons and both environment locks.
        Assert.Equal(new bool[5], Shown(levels.BtnEvr1, levels.BtnEvr2, levels.BtnEvr3, levels.LockEvr2, levels.LockEvr3));

        // OnClickEvr(0) shows no environment and brings back the three buttons; LockEvr2 stays
        // hidden because 12 levels are cleared.
        levels.OnClickEvr(0);
        Assert.Equal(new bool[3], Shown(levels.Envoirment1, levels.Envoirment2, levels.Envoirment3));
        Assert.Equal(new[] { true, true, true, false, true }, Shown(levels.BtnEvr1, levels.BtnEvr2, levels.BtnEvr3, levels.LockEvr2, levels.LockEvr3));
        // Splitting on the text yields one more piece than there are matches, so 2 means one click
        // sound for each OnClickEvr call.
        Assert.Equal(2, Log.ToString().Split("AudioSource plays click").Length - 1);
    }

    [Fact]
    public void TheVideoButtonUnlocksTheMarkedLevel()
    {
        var levels = OpenLevelSelection(3);
        // With 3 cleared, index 4 holds the mark; the video is reported watched, which should save
        // 4 and pass the mark to index 5.
        levels.LockedLevels[4].GetComponent<Button>().onClick.Invoke();
        Assert.Equal(4, PlayerPrefs.GetInt(GameDataBase.LevelCleared));
        Assert.True(levels.UnlockedLevels[4].activeSelf);
        Assert.False(levels.LockedLevels[4].activeSelf);
        Assert.True(VideoMarked(levels, 5));
        Assert.False(Menus.VedioFailPanel.activeSelf);
    }

    [Fact]
    public void WithNoVideoTheFailPanelOpensAndNothingIsUnlocked()
    {
        var levels = OpenLevelSelection(3);
        // The flag is cleared after the menu opens and before the click.
        RewardedVideoAd.HasVideo = false;
        levels.LockedLevels[4].GetComponent<Button>().onClick.Invoke();
        Assert.True(Menus.VedioFailPanel.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt(GameDataBase.LevelCleared));
        Assert.False(levels.UnlockedLevels[4].activeSelf);
    }

    [Fact]
    public void SelectingALevelSavesItAndLoadsTheGameplayScene()
    {
        var levels = OpenLevelSelection(3);
        var loading = Menus.Loading;
        levels.UnlockedLevels[2].GetComponent<Button>().onClick.Invoke();
        Assert.Equal(2, PlayerPrefs.GetInt(GameDataBase.SelectedLevel));
        // The menu objects stay reachable through the references held here after the scene has
        // changed.
        Assert.False(levels.gameObject.activeSelf);
        Assert.True(loading.activeSelf);
        Assert.NotNull(GameObject.Find("AI_Path"));
        // Find only sees objects of the scene loaded last, since LoadScene empties the list.
        Assert.Null(GameObject.Find("MainMenuHadler"));
    }

    [Fact]
    public void NextAndPreviousCharacterStopAtBothEndsAndAreSaved()
    {
        var players = OpenPlayerSelection();
        // Previous at the first character stays at 0; of the three nexts, the third finds no
        // character past 2.
        players.OnClick_PreviousPlayer();
        Assert.Equal(0, PlayerPrefs.GetInt(GameDataBase.SelectedPlayer));
        for (int i = 0; i < 3; i++) players.OnClick_NextPlayer();
        Assert.Equal(2, PlayerPrefs.GetInt(GameDataBase.SelectedPlayer));
        players.OnClick_PreviousPlayer();
        Assert.Equal(1, PlayerPrefs.GetInt(GameDataBase.SelectedPlayer));
        // Only the selected character's object is shown.
        Assert.Equal(new[] { false, true, false }, players.playerChar.Select(c => c.player.activeSelf));
    }

    [Fact]
    public void BicycleColourAndTheBicyclePanel()
    {
        var players = OpenPlayerSelection();
        var colors = players.bicycleColor[0];
        players.OnClickBicycleSelection();
        Assert.Equal(new[] { true, false }, new[] { players.BicycleSelectionPanel.activeSelf, players.PlayerCharacterSelectionPanel.activeSelf });
        players.ChangeColor("RED");
        // An unmatched name logs an error and keeps the red texture.
        players.ChangeColor("Pink");
        Assert.Same(colors.RedTexture, colors.bicycleMaterial.mainTexture);
        Assert.Contains("Error: Pink: Color Is Not Matched", Log.ToString());
        players.OnClickBicycleSelectionClose();
        Assert.Equal(new[] { false, true }, new[] { players.BicycleSelectionPanel.activeSelf, players.PlayerCharacterSelectionPanel.activeSelf });
    }
}
