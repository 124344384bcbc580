/*
 * Plays one random death clip from tracks through source, but only when background music is
 * enabled in preferences.
 */
using UnityEngine;

[System.Serializable]
public class AudioDead : MonoBehaviour
{
	public AudioSource source;
	public AudioClip[] tracks;

	public AudioDead(){
	}

	public void PlayDeadSound (){
	
		if(PlayerPrefs.GetInt("BGMusic") == 1)
			source.PlayOneShot(tracks[UnityEngine.Random.Range(0, tracks.Length)],1);
	}
}
