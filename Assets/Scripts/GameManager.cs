using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour 
{
	public static GameManager Instance;
	
	public GameObject LevelFailPanel;
	public Text LevelFailText;
	
	void Awake ()
	{
		Instance = this;
	}
	
	/// <summary>
	/// A lost race opens the level-fail panel; its text is set by the caller.
	/// </summary>
	public void ShowGameOverPanel ( bool IsWin, int Stars )
	{
		if( IsWin == false )
		{
			LevelFailPanel.SetActive(true);
		}
	}
}
