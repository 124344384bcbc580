/*
 * Startup scene logic: records device and player ids, fills in missing preferences, counts
 * launches, then loads either the menu or, for a new user, the tutorial level. The tutorial load
 * is held with scene activation off until a Choose method records the starting bike and releases
 * it. Update moves the progress bar and shows the tutorial screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.Analytics.Experimental;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

[System.Serializable]
public class FirstSplash : MonoBehaviour
{
public Image progresFill;
AsyncOperation async;
public bool tutor;
public GameObject loadingScreen;
public GameObject tutorialScreen;

private GameObject mucicInstate; 
private bool firstInit;

//set parameters 
//and load level
public void Start (){


	SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.Instance.StartTracking();

	PlayerPrefs.SetString("GameCenterId", SystemInfo.deviceUniqueIdentifier);
	PlayerPrefs.DeleteKey("lastTimeAd");
	
	
	Player.check();
	PlayerPrefs.SetString("GameCenterLogin", Player.login);

	FirstSetPrefs();
PlayerPrefs.SetFloat("DefPlayingTime",0);
// Counts app launches; RateUs reads this counter before it offers its prompt.
PlayerPrefs.SetInt("OpenGame",PlayerPrefs.GetInt("OpenGame")+1);
// The "new user" key is removed after use, so this tutorial branch runs only once per time the key
// is set.
if(PlayerPrefs.HasKey("new user")){
LoadTutor();
PlayerPrefs.DeleteKey("new user");
// LoadTutor turns activation off on its tutorial path, which makes tutor true. If it fell back to
// the menu, activation keeps its default of true and tutor becomes false.
tutor = !async.allowSceneActivation;
} else {
LoadMenu();
}
}

public void Update (){
progresFill.fillAmount = Mathf.Lerp(progresFill.fillAmount, async.progress, Time.deltaTime);
//start loading level
if(async == null){
async = Application.LoadLevelAsync("Level_00");
}

// Without a pending tutorial, activation is allowed so the loaded scene opens as soon as loading
// finishes.
if(!async.allowSceneActivation && !tutor)
			async.allowSceneActivation = true;

// The tutorial screen appears only after the bar passes 70%, while activation is still held back.
if(progresFill.fillAmount >= 0.7f && tutor && !tutorialScreen.active){
tutorialScreen.SetActive(true);
}
}

//set empty parameters if old user
public void FirstSetPrefs (){
	// Defaults are written only for absent keys, so existing progress survives; keys set
	// unconditionally below are reset on every launch.
	PlayerPrefs.DeleteKey("lastTimeAd");
	PlayerPrefs.DeleteKey("NoMoney");
	
	if(!PlayerPrefs.HasKey("Bike"))
		PlayerPrefs.SetInt("Bike",2);
	if(!PlayerPrefs.HasKey("CurrentLevel"))
		PlayerPrefs.SetInt("CurrentLevel",0);
	if(!PlayerPrefs.HasKey("Music"))
		PlayerPrefs.SetInt("Music",1);
	if(!PlayerPrefs.HasKey("BGMusic"))
		PlayerPrefs.SetInt("BGMusic",1);
	if(!PlayerPrefs.HasKey("TypeHelmet"))
		PlayerPrefs.SetString("TypeHelmet","helmet");
	if(!PlayerPrefs.HasKey("Quallity")){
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

	// If either bike entry is missing, all seven entries BIKE_1 to BIKE_7 are rewritten, replacing
	// any stored value.
	if(!PlayerPrefs.HasKey("BIKE_2") || !PlayerPrefs.HasKey("BIKE_7")){
		for(int i = 1; i < 8; i ++){
			PlayerPrefs.SetString("BIKE_"+i,Crypt.Encrypt("100"));
		}
	}

	// Mission tables are seeded only when level 0's entry is absent: 11 levels with 12 missions
	// each.
	if(!PlayerPrefs.HasKey("LevelOnMission_"+0)){
		for(int i = 0; i < 11; i ++){
			PlayerPrefs.SetInt("LevelOnMission_"+i,0);
			for(int j = 0; j < 12; j ++){
				PlayerPrefs.SetInt("CompleteMission_"+j+"_"+i,0);
			}
		}
	}
}
 
//Load menu
public void LoadMenu (){
AnalyticsEvent.FirstInteraction();

		async = SceneManager.LoadSceneAsync("Level_00");
		Debug.Log ("Load Menu");
	}
	
//Load tutor level
public void LoadTutor (){
	// When the A/B variant is not 1, the tutorial is skipped and the menu loads instead.
	if(ABTestingWrapper.GetInt("TypeTutorial", 1) != 1){
LoadMenu();
		return;
		}
	Debug.Log ("Load tutor");
	PlayerPrefs.SetInt("Tutor",1);
	PlayerPrefs.SetString("LevelForLoad", "Level_07");
	PlayerPrefs.SetInt("Bike",2);
	PlayerPrefs.SetInt("Leg",1);
	PlayerPrefs.SetInt("CurrentLevel",1);
	PlayerPrefs.SetInt("NumTrack",0);
	async = Application.LoadLevelAsync("Level_07");
	// Activation stays off until a Choose method enables it, so the tutorial scene waits in the
	// background.
	async.allowSceneActivation = false;
	tutor = true;
	if(async == null){
	LoadMenu();
	}
}

//choose bike from fake to real
public void ChooseBMX (){

// Once activation is on, further taps return at once, so only the first bike choice is recorded.
if(async.allowSceneActivation)
return;

Player.addBArticle("10");
AnalyticsEvent.FirstInteraction();
PlayerPrefs.SetInt("Bike", 2);
PlayerPrefs.SetString("ChoosedBike_0","10");
async.allowSceneActivation = true;

Dictionary<string, object> d = new Dictionary<string, object>();
d.Add("Bike",2);
Analytics.CustomEvent("StartChoosedBike",d);
AnalyticsEvent.TutorialStart(null, d);


}
public void ChooseMTB (){

if(async.allowSceneActivation)
return;

Player.addBArticle("20");
AnalyticsEvent.FirstInteraction();
PlayerPrefs.SetInt("Bike", 1);
PlayerPrefs.SetString("ChoosedBike_1","20");
	async.allowSceneActivation = true;

Dictionary<string, object> d = new Dictionary<string, object>();
d.Add("Bike",1);
Analytics.CustomEvent("StartChoosedBike",d);
AnalyticsEvent.TutorialStart(null, d);
}
public void ChooseScooter (){

if(async.allowSceneActivation)
return;

Player.addBArticle("50");
AnalyticsEvent.FirstInteraction();
PlayerPrefs.SetInt("Bike", 5);
PlayerPrefs.SetString("ChoosedBike_2","50");
	async.allowSceneActivation = true;

Dictionary<string, object> d = new Dictionary<string, object>();
d.Add("Bike",5);
Analytics.CustomEvent("StartChoosedBike",d);
AnalyticsEvent.TutorialStart(null, d);
}
}
