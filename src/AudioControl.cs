/*
 * Sets up per-level background and bike audio from player preferences and switches music for the
 * whole game. Start picks clips by scene build index, so index 2 uses slot 0. CheckAllSound writes
 * both music flags and then spawns or destroys the music object tagged "Music". PauseBikeSound
 * flips bike audio between paused and playing.
 */
using UnityEngine;

[System.Serializable]
public class AudioControl : MonoBehaviour
{
public AudioSource backgroundSource;
public AudioSource bikeSource;								// AudioSource that's used to play bike noises.


public AudioClip[] bgClips;
public AudioClip[] bikeClips;

public GameObject MusicPrefab;
public AudioControl(){
}

public void Start (){
// Scenes with a build index below 2 or equal to 4 get no level audio, so both source objects are
// removed.
if(PlayerPrefs.GetInt("BGMusic") == 0 || Application.loadedLevel < 2 || Application.loadedLevel == 4){
		if(backgroundSource != null){
			Destroy(backgroundSource.gameObject);
			Destroy(bikeSource.gameObject);
		}
	}else if(PlayerPrefs.GetInt("BGMusic") == 0 && Application.loadedLevel > 1)
			AudioListener.volume = 0;
	else{
			backgroundSource.clip = bgClips[Application.loadedLevel-2];
			bikeSource.clip = bikeClips[Application.loadedLevel-2];
			backgroundSource.PlayOneShot(backgroundSource.clip,1);
			AudioListener.volume = 1;
	}
}

public void CheckAllSound (bool b){
if(b == true){
		PlayerPrefs.SetInt("BGMusic", 1);
		PlayerPrefs.SetInt("Music", 1);

		Instantiate(MusicPrefab);
	}else {
		PlayerPrefs.SetInt("BGMusic", 0);
		PlayerPrefs.SetInt("Music", 0);

		GameObject GOM = GameObject.FindWithTag("Music");
		Destroy(GOM);
	}


}


//play/pause the bike sound, depending on the situtation.
public void PauseBikeSound (){

	if(PlayerPrefs.GetInt("BGMusic") == 1 && bikeSource != null){
	
	if(bikeSource.isPlaying)	
		bikeSource.Pause();
	else
		bikeSource.UnPause();
	}
}
}
