/*
 * Turns on every direct child whenever this object is enabled.
 */
using UnityEngine;

public class ActiveChilds : MonoBehaviour
{
	void OnEnable ()
	{
		foreach(Transform child in transform)
		{
			child.gameObject.SetActive(true);
		}		
	}
}
