//PlayerPref -> saving value (start game)

using System;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

///INIT PLAYER PREFS (ВЫПОЛНЯЕТСЯ ПЕРВЫЙ)
[System.Serializable]
public class Init : MonoBehaviour
{
public string host;

/// <summary>
/// Copies the inspector-set host into Server before the player check, then fills in default
/// preferences.
/// </summary>
public void Awake (){
Server.host = host;
Player.check();
FirstSetPrefs();
}

//First init andd reserved value
public void FirstSetPrefs (){
// Only absent keys get defaults; OpenLevel 0, Leg and AuthGP are reset on every call.
PlayerPrefs.DeleteKey("lastTimeAd");

if(!PlayerPrefs.HasKey("Bike"))
PlayerPrefs.SetInt("Bike",2);
if(!PlayerPrefs.HasKey("CurrentLevel"))
PlayerPrefs.SetInt("CurrentLevel",0);

if(!PlayerPrefs.HasKey("Music"))
PlayerPrefs.SetInt("Music",1);
if(!PlayerPrefs.HasKey("BGMusic"))
PlayerPrefs.SetInt("BGMusic",1);

if(!PlayerPrefs.HasKey("TypeHelmet"))
PlayerPrefs.SetInt("TypeHelmet",1);

if(!PlayerPrefs.HasKey("Quallity")){
		// Above 1500 MB of system memory, the higher quality level becomes the default.
		if(SystemInfo.systemMemorySize > 1500)
			PlayerPrefs.SetInt("Quallity",1);
		else
			PlayerPrefs.SetInt("Quallity",0);
	}

PlayerPrefs.SetInt("OpenLevel 0",1);
PlayerPrefs.SetInt("Leg",1);
if(!PlayerPrefs.HasKey("BIKE_7"))
PlayerPrefs.SetString("BIKE_7",Crypt.Encrypt("100"));

if(!PlayerPrefs.HasKey("RateUs"))
PlayerPrefs.SetInt("RateUs",1);


for(int i = 0; i < 10; i ++){
if(!PlayerPrefs.HasKey("BestResults_"+i))
PlayerPrefs.SetInt("BestResults_"+i,0);
}

PlayerPrefs.SetInt("AuthGP",0);


// A missing BIKE_2 or BIKE_7 causes all seven bike entries to be rewritten, replacing any already
// stored.
if(!PlayerPrefs.HasKey("BIKE_2") || !PlayerPrefs.HasKey("BIKE_7")){
		for(int i = 1; i < 8; i ++){
			PlayerPrefs.SetString("BIKE_"+i,Crypt.Encrypt("100"));
		}
}

// Mission progress is seeded only when level 0's entry is absent, covering 10 levels with 12
// missions each.
if(!PlayerPrefs.HasKey("LevelOnMission_"+0)){
		for(int i = 0; i < 10; i ++){
			PlayerPrefs.SetInt("LevelOnMission_"+i,0);
			for(int j = 0; j < 12; j ++){
				PlayerPrefs.SetInt("CompleteMission_"+j+"_"+i,0);
			}
		}
}

}
}
