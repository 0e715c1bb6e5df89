/*
 * Plays ClickSound once on SoundSource through the static Instance, which each Awake overwrites
 * with itself.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour 
{
	public static AudioManager Instance;
	
	public AudioSource SoundSource;
	public AudioClip ClickSound;
	
	void Awake ()
	{
		Instance = this;
	}
	
	public void OnClickSound ()
	{
		SoundSource.PlayOneShot(ClickSound);
	}
}
