/*
 * Plays the click clip once at full volume, only while the saved Music preference is 1.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class AudioMenu : MonoBehaviour
{
	public AudioSource source;
	public AudioClip click;
	
	public virtual void PlayClickSound (  )  
	{
		if (PlayerPrefs.GetInt("Music") == 1)
			source.PlayOneShot(click, 1);
	}
}
