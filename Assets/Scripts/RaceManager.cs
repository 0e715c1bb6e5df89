/*
 * Keeps raceState and Racers behind a static Instance that Awake sets; Start runs a countdown
 * coroutine that ends by switching raceState to GO.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RaceManager : MonoBehaviour 
{
	public static RaceManager Instance;
	
	public enum RaceState { COUNTDOWN, GO }
	public RaceState raceState = RaceState.COUNTDOWN;
	
	public List<Transform> Racers = new List<Transform>();
	public int CountDownSeconds = 3;
	
	void Awake ()
	{
		Instance = this;
	}
	
	void Start ()
	{
		StartCoroutine(CountDown());
	}
	
	// Nothing moves before GO: PathForAI waits for it.
	IEnumerator CountDown ()
	{
		// With 3 it logs 3, 2 and 1 a second apart, then GO; with 0 or less the loop is skipped
		// and GO is set within Start.
		for( int i = CountDownSeconds; i > 0; i-- )
		{
			Debug.Log( i );
			yield return new WaitForSeconds (1);
		}
		raceState = RaceState.GO;
		Debug.Log( "GO" );
	}
}
