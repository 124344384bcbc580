/*
 * Grants in-app purchase rewards and reports each one through AnalyticsEvent. Many public methods
 * are one-line entry points that fix an amount, a map number or an article id and forward to
 * AddCash, AddGold, OpenSingleMap or Player.addBArticle; the rest set PlayerPrefs flags directly.
 * Unlocking maps through open_maps or OpenSingleMap also sends CheckOpenedLocation to a
 * Location_Window object when one exists in the scene.
 */
using UnityEngine;

[System.Serializable]
public class IAPcompleted : MonoBehaviour {

	/// <summary>
	/// Sends one custom event, "IAP Items", whose single parameter is keyed by "#Items " plus id
	/// and carries the saved PlayingTime float, e.g. the key "#Items Add cash 5000" for cash_5k.
	/// </summary>
	public virtual void AnalyticsEvent (string id) {	
		System.Collections.Generic.Dictionary<string, object> Parameters = new System.Collections.Generic.Dictionary<string, object> ();
		Parameters.Add ("#Items "+id, PlayerPrefs.GetFloat ("PlayingTime"));
		UnityEngine.Analytics.Analytics.CustomEvent ("IAP Items", Parameters);
	}

	 public virtual void cash_1k() => AddCash(1000);
	 public virtual void cash_5k() => AddCash(5000);
	 public virtual void cash_10k() => AddCash(10000);
	 public virtual void cash_50k() => AddCash(50000);
	 public virtual void cash_100k() => AddCash(100000);

	 public virtual void gold_10() => AddGold(10);
	 public virtual void gold_50() => AddGold(50);
	 public virtual void gold_100() => AddGold(100);
	 public virtual void combo_50_1000() {
		AddGold(50);
		AddCash(10000);
	}


	 /// <summary>
	 /// The amount is negated before Player.buyItemByCash, so cash_5k passes -5000; AddGold does
	 /// the same with buyItemByGold.
	 /// </summary>
	 public virtual void AddCash(int value) {
		Player.buyItemByCash (-value);
		AnalyticsEvent("Add cash " + value); 
	}

	 public virtual void AddGold(int value) {
		Player.buyItemByGold (-value);
		AnalyticsEvent("Add gold " + value); 
	}


	 public virtual void open_maps(){		
		// Only this SetInt is inside the loop, setting Open_Level_01 to Open_Level_09; no level 10
		// key is set, and the lines below run once.
		for(int i=1; i<10; i++) PlayerPrefs.SetInt ("Open_Level_0"+i, 1);
			PlayerPrefs.SetInt ("Open_Level_11", 1);
			AnalyticsEvent("Open all maps");
			
			// The location window is refreshed only if it is present in the scene; otherwise the
			// flags are just saved.
			GameObject GO_windowMap = GameObject.Find("Location_Window");
			if(GO_windowMap) GO_windowMap.SendMessage("CheckOpenedLocation");
			
			PlayerPrefs.SetInt ("OpenAllMaps", 1);
	}


	//Open single map
	 public virtual void level_01() => OpenSingleMap(1);
	 public virtual void level_02() => OpenSingleMap(2);
	 public virtual void level_03() => OpenSingleMap(3);
	 public virtual void level_04() => OpenSingleMap(4);
	 public virtual void level_05() => OpenSingleMap(5);
	 public virtual void level_06() => OpenSingleMap(6);
	 public virtual void level_07() => OpenSingleMap(7);
	 public virtual void level_08() => OpenSingleMap(8);
	 public virtual void level_09() => OpenSingleMap(9);
	 public virtual void level_11() => OpenSingleMap(11);

	 public virtual void OpenSingleMap(int num){

		// Numbers below 10 are zero-padded to match the keys open_maps sets: 7 gives
		// "Open_Level_07", 11 gives "Open_Level_11".
		if(num<10) {
			PlayerPrefs.SetInt ("Open_Level_0"+num, 1);
			AnalyticsEvent("Open level_0" + num);
		}else {
			PlayerPrefs.SetInt ("Open_Level_"+num, 1);
			AnalyticsEvent("Open level_" + num);
		}	

		GameObject GO_windowMap = GameObject.Find("Location_Window");
		if(GO_windowMap) GO_windowMap.SendMessage("CheckOpenedLocation");
	}


	 public virtual void no_repair () {
		PlayerPrefs.SetString("NoRepair", Crypt.Encrypt("yes"));
		AnalyticsEvent("No repair");
	}
	 public virtual void bmx24 () {
		Player.addBArticle("70");
		AnalyticsEvent("bmx 24");
	}
	 public virtual void mtbVIP () {
		Player.addBArticle("60");
		AnalyticsEvent("vip mtb");
	}
	 public virtual void scooterVIP () {
		Player.addBArticle("90");
		AnalyticsEvent("vip scooter");
	}
	 public virtual void stunts () {
		PlayerPrefs.SetString("IAP_Tricks", " ");
		AnalyticsEvent("vip tricks");
	}
	 public virtual void double_raiting () {
		PlayerPrefs.SetString("DoubleRaiting", " ");
		AnalyticsEvent("Double raiting");
	}
	 /// <summary>
	 /// Adds articles "90" down to "10" in steps of 10, then sets the OpenAllBikes flag.
	 /// </summary>
	 public virtual void open_bikes () {

		Player.addBArticle("90");
		Player.addBArticle("80");
		Player.addBArticle("70");
		Player.addBArticle("60");
		Player.addBArticle("50");
		Player.addBArticle("40");
		Player.addBArticle("30");
		Player.addBArticle("20");
		Player.addBArticle("10");
		PlayerPrefs.SetInt ("OpenAllBikes", 1);
		AnalyticsEvent("Open all bikes");
	}

	 /// <summary>
	 /// Combines the grants of open_bikes and open_maps under a single analytics event; unlike
	 /// open_maps it does not notify Location_Window.
	 /// </summary>
	 public virtual void offer_bike_maps () {
		
		Player.addBArticle("90");
		Player.addBArticle("80");
		Player.addBArticle("70");
		Player.addBArticle("60");
		Player.addBArticle("50");
		Player.addBArticle("40");
		Player.addBArticle("30");
		Player.addBArticle("20");
		Player.addBArticle("10");
		
		PlayerPrefs.SetInt ("OpenAllBikes", 1);
		PlayerPrefs.SetInt ("OpenAllMaps", 1);

		for (int i=1;i<10;i++) PlayerPrefs.SetInt ("Open_Level_0" + i, 1);
		PlayerPrefs.SetInt ("Open_Level_11", 1);

		AnalyticsEvent("Open offer all bikes & all maps");
	}

	 /// <summary>
	 /// Sets the same four OpenedFigure keys as GetFortunePrizes.VipFigure, plus an analytics
	 /// event.
	 /// </summary>
	 public virtual void vip_figures () {
	
		PlayerPrefs.SetInt ("OpenedFigure_" +"12", 1);
		PlayerPrefs.SetInt ("OpenedFigure_" +"9", 1);
		PlayerPrefs.SetInt ("OpenedFigure_" +"10", 1);
		PlayerPrefs.SetInt ("OpenedFigure_" +"14", 1);
		AnalyticsEvent("Open editor vip");
	}		
	
	
}
