/*
 * Detects a rank change by comparing Player.getRank() with the rank saved under "OldRang". The
 * first run only stores the rank. After that, Start and each Update compare the two; on a change
 * the popup is filled and shown, the new rank saved and this component disabled, so polling stops.
 */
using UnityEngine;
using System.Collections;
using SmartLocalization;
using System.Collections.Generic;
using UnityEngine.Analytics.Experimental;


[System.SerializableAttribute()]
public class UICheckRang : MonoBehaviour
{
	
	
	
	
	
	
	public GameObject objectNewRang;
	
	
	
	public virtual void Start (  )  
	{
		if (!PlayerPrefs.HasKey("OldRang")) {
			PlayerPrefs.SetString("OldRang", Player.getRank());
		}
		else
		{
			Check();
		}
	}
	
	public virtual void SetWindow (  )  
	{
		UnityEngine.UI.Text text = (UnityEngine.UI.Text)(objectNewRang.transform.GetChild(3).gameObject.GetComponent(typeof(UnityEngine.UI.Text)));
		text.text = LanguageManager.Instance.GetTextValue("NewRaiting.NowYouAre") + " " + Player.getRank() + "!";
		// Each rank-up raises the stored prize by 3, so the first shows +3 and the second +6.
		// GetPrize passes that amount negated to Player.buyItemByGold.
		PlayerPrefs.SetInt("LastPrizeNewRank", PlayerPrefs.GetInt("LastPrizeNewRank") + 3);
		UnityEngine.UI.Text prize = (UnityEngine.UI.Text)(objectNewRang.transform.GetChild(5).GetChild(0).gameObject.GetComponent(typeof(UnityEngine.UI.Text)));
		prize.text = "+" + PlayerPrefs.GetInt("LastPrizeNewRank");
		
		AnalyticsEvent.LevelUp(Player.getRank(), (IDictionary<string, object>)null);
	}
	
	public virtual void Check (  )  
	{
		if (PlayerPrefs.GetString("OldRang") != Player.getRank())
		{
			SetWindow();
			objectNewRang.SetActive(true);
			PlayerPrefs.SetString("OldRang", Player.getRank());
			UICheckRang script = ((UICheckRang)(gameObject.GetComponent("UICheckRang")));
			script.enabled = false;
		}
	}
	
	public virtual void Update (  )  
	{
		Check();
	}
	
	public virtual void GetPrize (  )  
	{
		Player.buyItemByGold(-PlayerPrefs.GetInt("LastPrizeNewRank"));
	}
	
	public virtual void Main (  )  
	{
	}
	
	
}
