/*
 * Drives an AI rider along waypoints taken from this object's children. On enable it finds the
 * rider by tag, along with its pedals object and control hub, and sets the throttle for the saved
 * level. Each frame in the GO race state it turns the rider toward the current waypoint and
 * applies throttle. Within one unit of a waypoint it sends stunt messages for stunt-tagged points
 * and moves on to the next. A two-second coroutine stops steering and throttle while a stunt
 * plays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PathForAI : MonoBehaviour 
{
	
	Transform AI_Player;
	public string AI_Player_Name;
	
	[SerializeField]
	List<Transform> AI_Path_List;
	int CurrentPoint = 0;
	float Distance = 0.0f;

	GameObject ctrlHub;
	controlHub_AI outsideControls;
	Transform PedalControler;
	
	private float fSpeed = 0.7f;
	
	public bool move = false;
	public bool IsDoingStunt;
	
	
	void OnEnable ()
	{
		AI_Player = GameObject.FindWithTag(AI_Player_Name).transform;
		
		// Searches two levels down, for a child named bicycle_fullSusp_body and below it
		// bicycle_pedals; if neither is found, PedalControler stays null.
		foreach ( Transform child in AI_Player ) 
		{			
			if( child.name == "bicycle_fullSusp_body" )
			{
				foreach ( Transform child1 in child ) 
				{
					if( child1.name == "bicycle_pedals" )
					{
						PedalControler = child1;				
					}
				}
			}				
		}
		
		ctrlHub = AI_Player.gameObject;
		outsideControls = ctrlHub.GetComponent<controlHub_AI>();
		
		// The waypoint order follows the children's order in the hierarchy.
		foreach ( Transform child in gameObject.transform ) 
		{
			AI_Path_List.Add( child );	
		}
		
		SpeedVariationAccordingToLevels( PlayerPrefs.GetInt(GameDataBase.SelectedLevel) );
	}
	
	void Update () 
	{
		if( RaceManager.Instance.raceState == RaceManager.RaceState.GO )
		{
			move = true;
		
			// Stops once CurrentPoint equals the list count, that is, after the last waypoint has
			// been reached.
			if( this.enabled && AI_Player && CurrentPoint != AI_Path_List.Count )
			{			
				if( IsDoingStunt == false ) 
				{
					AI_Player.LookAt(AI_Path_List[CurrentPoint]);
				}	
							
				if( move == true && IsDoingStunt == false )
				{
					outsideControls.Vertical = fSpeed;
				}			
				
				Distance = Vector3.Distance(AI_Player.position, AI_Path_List[CurrentPoint].position);
				
				// Within 1 unit counts as reaching the point; stunt messages go to the pedals
				// object, and then the index moves on.
				if( Distance <= 1f )
				{
					if( AI_Path_List[CurrentPoint].CompareTag("stunt1") )
					{
						PedalControler.SendMessage ("StuntBunnyHope");
						StartCoroutine(WaitForStunt());
					}
					if( AI_Path_List[CurrentPoint].CompareTag("stunt2") )
					{
						PedalControler.SendMessage ("StuntBunnyHope");	
						PedalControler.SendMessage ("StuntBackFlip360");
						StartCoroutine(WaitForStunt());
					}			
					
					CurrentPoint++;
					
					// Turns toward the next point at once instead of waiting a frame; this is
					// skipped after the last point.
					if( CurrentPoint != AI_Path_List.Count ) 
					{
						AI_Player.LookAt(AI_Path_List[CurrentPoint]);
					}
				}		
			}	
		}
	}
	
	IEnumerator WaitForStunt ()
	{
		IsDoingStunt = true;
		yield return new WaitForSeconds (2);
		IsDoingStunt = false;
	}	
	
	/// <summary>
	/// Maps the level index to a throttle value: level 0 gives 0.70, each later level adds about
	/// 0.01, and levels 19 to 29 stay at 0.89.
	/// </summary>
	void SpeedVariationAccordingToLevels ( int LevelNumber )
	{
		switch (LevelNumber) // lev 1
		{
			case 0:
				fSpeed = 0.70f;
				break;
			case 1:
				fSpeed = 0.72f;
				break;
			case 2:
				fSpeed = 0.73f;
				break;
			case 3:
				fSpeed = 0.74f;
				break;
			case 4:
				fSpeed = 0.74f;
				break;
													//Level 06
			case 5:
				fSpeed = 0.75f;
				break;
			case 6:
				fSpeed = 0.76f;
				break;
			case 7:
				fSpeed = 0.77f;
				break;
			case 8:
				fSpeed = 0.78f;
				break;
			case 9:
				fSpeed = 0.79f;
				break;
			case 10:
				fSpeed = 0.80f;
				break;
			case 11:
				fSpeed = 0.81f;
				break;
			case 12:
				fSpeed = 0.82f;
				break;
			case 13:
				fSpeed = 0.83f;
				break;
			case 14:
				fSpeed = 0.84f;
				break;
			case 15:
				fSpeed = 0.85f;
				break;
			case 16:
				fSpeed = 0.86f;
				break;
			case 17:
				fSpeed = 0.87f;
				break;
			case 18:
				fSpeed = 0.88f;
				break;
			case 19:
				fSpeed = 0.89f;
				break;
			case 20:
				fSpeed = 0.89f;
				break;
			case 21:
				fSpeed = 0.89f;
				break;
			case 22:
				fSpeed = 0.89f;
				break;
			case 23:
				fSpeed = 0.89f;
				break;
			case 24:
				fSpeed = 0.89f;
				break;
			case 25:
				fSpeed = 0.89f;
				break;
			case 26:
				fSpeed = 0.89f;
				break;
			case 27:
				fSpeed = 0.89f;
				break;
			case 28:
				fSpeed = 0.89f;
				break;
			case 29:
				fSpeed = 0.89f;
				break;			
			
			default:	
				fSpeed = 8.5f;	
				Debug.LogError( LevelNumber + " :<-- Level Not Avilable For Increase Speed");
				break;
		}
	}

}
