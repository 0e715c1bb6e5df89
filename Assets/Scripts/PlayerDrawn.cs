/*
 * The first time a collider whose root is tagged Player enters this trigger, the rider's throttle
 * is set to zero, its rear brake goes on, its controller is turned off, and the level-failed panel
 * is shown.
 */
using UnityEngine;

public class PlayerDrawn : MonoBehaviour 
{	
	bool IsDrwan = false;
	
	void OnTriggerEnter ( Collider Other )
	{
		Debug.Log("111111111");
		if( Other.transform.root.CompareTag("Player") && IsDrwan == false )
		{
			IsDrwan = true;
			Other.transform.root.GetComponent<controlHub>().Vertical = 0;
			Other.transform.root.GetComponent<controlHub>().rearBrakeOn = true;
			Other.transform.root.GetComponent<controlHub>().PlayerController.SetActive(false); 
			
			GameManager.Instance.ShowGameOverPanel( false,0);
			GameManager.Instance.LevelFailText.text = GameDataBase.Level_FailText[1] ;
			Debug.LogError("Player Drwan into Water GAME-OVEEEEERRRRRRR");
		}
	}
	
}
