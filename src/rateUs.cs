/*
 * Shows a rating prompt 30 seconds after the scene starts, but only after at least 25 launches and
 * while RateUs is not 0. Declining or opening the store page writes 0, which stops further
 * prompts; Remind writes 1, so the prompt can return.
 */
using UnityEngine;

[System.Serializable]
public class RateUs : MonoBehaviour
{
public GameObject rateUsObject;
private float startTime;
public bool opened = false;

public void Awake (){

	if(PlayerPrefs.GetInt("OpenGame") < 25 || PlayerPrefs.HasKey("RateUs") && PlayerPrefs.GetInt("RateUs") == 0)
			Destroy(gameObject);
	startTime = Time.time;
	}

public void Update (){
	if((Time.time - startTime > 30f) && opened == false){
		rateUsObject.SetActive(true);
		opened = true;
		}
	}

public void OpenGooglePage (){

				AndroidNativeUtility.OpenAppRatingPage("https://play.google.com/store/apps/details?id=com.DalleNex.KingOfDirt");
				PlayerPrefs.SetInt("RateUs", 0);
        
	}

public void Remind (){
PlayerPrefs.SetInt("RateUs",1);
}

public void Decline (){
PlayerPrefs.SetInt("RateUs",0);

}
}
