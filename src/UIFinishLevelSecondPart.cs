/*
 * Shows the finish screen's totals and eases the rating bar toward Player.getDeltaRank. After a
 * finished ad, it pays allCash again, shows the doubled figure and clears the ad flag.
 */
using UnityEngine;
using Boo.Lang;
using UnityEngine.UI;



[System.Serializable]
public class UIFinishLevelSecondPart : MonoBehaviour
{
	public UIFinishLevel finishScreenScript;
	
	public Text cashText;
	
	public GameObject btnDoubleCashDisable;
	public Image raitingImgFill;
	
	public Text raitingText;
	
	public UnityAds ads;
			
	void Start () {
		cashText.text = "+" + finishScreenScript.allCash;
		raitingText.text = "+" + finishScreenScript.allScore;
	}
	
	public void Update(){
		// Lerping by 5 * deltaTime closes about 8% of the remaining gap per frame at 60 fps.
		raitingImgFill.fillAmount = Mathf.Lerp(raitingImgFill.fillAmount, Player.getDeltaRank() , 5 * Time.deltaTime);
		
		if(ads.stateAd)
		{
			Debug.Log("finish ads");
			Player.buyItemByCash(-finishScreenScript.allCash);
			
			CounterNum counterNumCash = (CounterNum)(cashText.GetComponent(typeof(CounterNum)));
			counterNumCash.enabled = false;
			cashText.text = "+" + (finishScreenScript.allCash * 2);
			cashText.gameObject.SetActive(true);
			btnDoubleCashDisable.SetActive(true);
			
			

			UnityEngine.Analytics.Experimental.AnalyticsEvent.AdStart(true, UnityEngine.Analytics.Experimental.AdvertisingNetwork.Unity, "x2_cash", null);
		
			// Clearing stateAd limits the payout to one per finished ad.
			ads.stateAd = false;
		}
	}
}
