/*
 * Keeps one music player alive across scene loads and, once a level other than the splash or menu
 * is active, plays random tracks back to back. It destroys itself when music is off in
 * preferences, when the menu is queued to load, or when the menu or splash scene is reached after
 * playback began.
 */
using UnityEngine;
using System;

[System.Serializable]
public class AudioChangeTrack : MonoBehaviour
{
//Musics
public AudioClip[] track;
private AudioSource music;
private bool enableMusic;

public AudioChangeTrack(){
}
//Destroy if we are in game menu
public void Awake (){
if(PlayerPrefs.GetString("LevelForLoad") == "Level_00")
Destroy(gameObject);
DontDestroyOnLoad(gameObject);
}

public void Start (){
        if(PlayerPrefs.GetInt("Music") == 0)
    		Destroy(gameObject);
music = gameObject.GetComponent(typeof(AudioSource)) as AudioSource;
DontDestroyOnLoad(gameObject);
}


public void Update (){
if(!music.isPlaying && enableMusic == true){
music.PlayOneShot(track[GenerateNumTrack()],1);
}

if(Application.loadedLevelName == "Splash" && enableMusic == true || Application.loadedLevelName == "Level_00")
Destroy(gameObject);
else if(Application.loadedLevelName != "Splash" && Application.loadedLevelName != "Level_00")
enableMusic = true;
}

public int GenerateNumTrack (){
if(!PlayerPrefs.HasKey("NumTrack"))
PlayerPrefs.SetInt("NumTrack",0);

var num = UnityEngine.Random.Range(0, (track.Length));

// With a single track no other index exists, so the loop is skipped. Otherwise it rerolls until
// the index differs from the one stored last: stored 2 and a roll of 2 means another roll.
while(track.Length > 1 && num == PlayerPrefs.GetInt("NumTrack")) {
num = UnityEngine.Random.Range(0, (track.Length));
}

Debug.Log("Sound: " + num);
PlayerPrefs.SetInt("NumTrack", num);
return num;
}

}
