/*
 * ShowAds initializes Unity Ads with gameId and the test flag where the platform supports it,
 * shows an ad only when the service is both initialized and ready, and then records an "Ads"
 * analytics event.
 */
using System;
using UnityEngine.Advertisements;
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;
using UnityEngine.Analytics.Experimental;

[Serializable]
public class AdsManager : MonoBehaviour
{
	public string gameId;
	public bool enableTestMode;
	public AdsManager(){
	enableTestMode = true;
	}

public void ShowAds (){

			if (Advertisement.isSupported){
            Advertisement.Initialize(gameId, enableTestMode);
            }
			if(!Advertisement.isInitialized || !Advertisement.IsReady())
				return;
            Advertisement.Show();

			var data = new Dictionary<string, object>();
			data.Add("View simple ads", 1);
			// Only mobile players send the event, but the ad itself is shown on any platform.
			if(Application.isMobilePlatform)
			Analytics.CustomEvent("Ads", data);
		}	
	}
