/*
 * Shows the rider chosen in the menu, read from PlayerPrefs at Start, hides the other two riders,
 * and adds the chosen rider's transform to RaceManager's racer list.
 */
using UnityEngine;

public class ActiveSelectedPlayer : MonoBehaviour {

	public GameObject[] Players;
	public GameObject CameraSwitcher;
	
	public Transform mPlayer;
	
	// The character saved on the menu rides.
	void Start ()
	{
		SelectPlayer( PlayerPrefs.GetInt(GameDataBase.SelectedPlayer) );
	}
	
	/// <summary>
	/// Players must hold at least three entries; for example, val 1 turns on Players[1] and turns
	/// off Players[0] and Players[2].
	/// </summary>
	public void SelectPlayer( int val ) 
	{
		if( val == 0 )
		{
			Players[0].SetActive(true);
			Players[1].SetActive(false);
			Players[2].SetActive(false);
			mPlayer = Players[0].transform;
		}
		else if( val == 1 )
		{
			Players[1].SetActive(true);
			Players[0].SetActive(false);
			Players[2].SetActive(false);
			mPlayer = Players[1].transform;
		}
		else if( val == 2 )
		{
			Players[2].SetActive(true);
			Players[0].SetActive(false);
			Players[1].SetActive(false);
			mPlayer = Players[2].transform;
		}
		RaceManager.Instance.Racers.Add( mPlayer );
	}
}
