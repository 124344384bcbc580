/*
 * Rewards each finished ad with a rotating cash bonus. Update watches the ad component's stateAd
 * flag, passes a negated prize of CashPrize times 1, 2 or 3 to Player.buyItemByCash, and
 * highlights the next reward panel. It then clears the flag so each ad is handled once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.Analytics.Experimental;

[System.Serializable]
public class AdsBonusController : MonoBehaviour
{
public CanvasGroup[] fade;
public int GoldPrize;
public int CashPrize;
public int watched;
public UnityAds ads;
public float count;

//Show prize when we ended ads
public void Start (){

fade[0].alpha = 1;
fade[1].alpha = .3f;
fade[2].alpha = .3f;
count = 0;
AnalyticsEvent.AdOffer (true, AdvertisingNetwork.UnityAds, "menuCoinsBonus", null);	
}

public void showPrize (int count){
}

public void Update (){
if(ads.stateAd){

		// count cycles through the tiers: 0 gives 1x, 1 gives 2x, 2 gives 3x, and 3 wraps back to
		// 1x.
		float rem = count%3;
		if(rem == 0){
		Player.buyItemByCash(-CashPrize);
		fade[0].alpha = .3f;
		fade[1].alpha = 1f;
		fade[2].alpha = .3f;
		}else if(rem == 1){
		Player.buyItemByCash(-CashPrize*2);
		fade[0].alpha = .3f;
		fade[1].alpha = .3f;
		fade[2].alpha = 1f;
		}else if(rem == 2){
		Player.buyItemByCash(-CashPrize*3);
		fade[0].alpha = 1f;
		fade[1].alpha = .3f;
		fade[2].alpha = .3f;
		}
		count += 1;
		AnalyticsEvent.AdStart (true, AdvertisingNetwork.UnityAds, "menuCoinsBonus", null);
		ads.stateAd = false;
		}
}
}
