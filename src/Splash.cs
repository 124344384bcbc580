/*
 * Drives a loading screen between scenes. Start reads the queued scene name from preferences,
 * dresses the screen for a location or for a return to the menu, and starts an async load with
 * activation allowed. Update advances the progress bar. For location loads the screen persists
 * into the new scene, shows WAIT..., and destroys itself two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[System.Serializable]
public class splash : MonoBehaviour
{
public Image progressLine;
public GameObject progress;
public Text tap;
AsyncOperation async;
public bool completedFade = false;
public Text nameLocation;
public GameObject tolevel;
public Image backImage;
public Sprite backToMenuBG;
public GameObject logo;
public GameObject bg;
public Sprite[] locImage;
float difProgress = 90;
public bool firstUpdateOnLevel = false;
public float timeOpen;

public void Start (){
Debug.Log("LEVEL: " +PlayerPrefs.GetString("LevelForLoad"));
if(PlayerPrefs.GetString("LevelForLoad") != "Level_00" && PlayerPrefs.GetString("LevelForLoad") != "Editor") {
DontDestroyOnLoad(gameObject);

nameLocation.text = Locations.getNameByNameScene(PlayerPrefs.GetString("LevelForLoad"));
if(PlayerPrefs.GetString("LevelForLoad") == "Editor" || PlayerPrefs.GetString("LevelForLoad") == "EditorPlay")
			nameLocation.text = PlayerPrefs.GetString("Editor_Name_"+PlayerPrefs.GetInt("Editor_ID"));

// Location numbers start at 1, so location 1 uses locImage[0].
backImage.sprite = locImage[Locations.getNumByScene(PlayerPrefs.GetString("LevelForLoad"))-1];
}else {
Debug.Log("Level for load: " + PlayerPrefs.GetString("LevelForLoad"));
tolevel.active = false;
bg.active = false;
backImage.sprite = backToMenuBG;
backImage.color = new Color32 (255,255,255,255);
tap.text = string.Empty;
logo.SetActive(true);
// For menu loads the bar is the Image on the first child of the logo's first child, replacing the
// inspector reference.
progressLine = logo.transform.GetChild(0).GetChild(0).GetComponent(typeof(Image)) as Image;
}

completedFade = true;
Load();
async.allowSceneActivation = true;

PlayerPrefs.SetInt("ResetDeath",0);
PlayerPrefs.SetInt("End anim",0);
PlayerPrefs.DeleteKey("NoMoney");
PlayerPrefs.SetInt("First load level", 1);
}

public void Update (){
if(	Application.loadedLevelName != "Splash" &&  Application.loadedLevelName != "Level_00" && Application.loadedLevelName != "Editor"
&& !firstUpdateOnLevel && completedFade){
timeOpen = Time.time;
tap.text = "WAIT...";
firstUpdateOnLevel = true;
}

// The screen removes itself two seconds after the first frame in the new level, unless the target
// is the menu or the editor.
if( (Time.time - timeOpen > 2f) && PlayerPrefs.GetString("LevelForLoad") != "Level_00" &&  PlayerPrefs.GetString("LevelForLoad") != "Editor"
&& firstUpdateOnLevel && Application.loadedLevelName != "Level_00" && Application.loadedLevelName != "Splash"){
Destroy(gameObject);
}
// Below 0.9 the bar follows load progress at up to 5 units per second. Above it, difProgress
// climbs from 90 toward 100 and the bar shows difProgress/100 + 0.1, so 95 gives 1.05. Past 99 the
// level is opened.
if(progressLine.fillAmount < 0.9f)
	Fill(Mathf.MoveTowards(progressLine.fillAmount, async.progress, 5 * Time.deltaTime));
else {
	difProgress = Mathf.MoveTowards(difProgress,  100, 5 * Time.deltaTime);
												Fill((difProgress / 100 )+0.1f);
	if(difProgress > 99)
													openlevel();
		}
}

public void openlevel (){
if(completedFade && async != null && !async.allowSceneActivation)
	async.allowSceneActivation = true;
}

public void Fill (float val){

	progressLine.fillAmount = val;

}
public void FadeComplete (){
completedFade = true;
}
public void FadeNotComplete (){
completedFade = false;
}
public void Load (){

var level = PlayerPrefs.GetString("LevelForLoad");
Debug.Log("Load Level: " + level);
async = SceneManager.LoadSceneAsync (level);
// If the named scene yields no load operation, the menu scene is loaded instead.
if(async == null){ //LOAD MENU IF WE HAVE OLD SAVE
async = SceneManager.LoadSceneAsync ("Level_00");
}
}
}
