/*
 * Builds the end-of-level reward screen from the Score component on the GUI-tagged object. Start
 * sets the title, shows one randomly chosen purchase offer and then calls EnableList followed by
 * EnableSubstrate. EnableList fills template rows through SetupObject. SetupObject adds each row
 * into allScore and allCash and, outside the EditorPlay scene, pays it to Player right away.
 * Update reacts to a finished ad only in EditorPlay, paying allCash a second time.
 */
using UnityEngine;
using Boo.Lang;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Analytics;
using SmartLocalization;

[System.Serializable]
public class UIFinishLevel : MonoBehaviour
{
	public Score score;
	
	public RectTransform root;
	public Transform rootList;
	
	public RectTransform substrate;
	public Text title;
	
	public float forTestValue = 0.1f;
	public GameObject secondPart;
	
	public int allScore;
	public int allCash;
	
	public UnityAds ads;
	
	public GameObject IAPstunts;
	public GameObject IAPallBikes;
	public GameObject IAPallMaps;
    public GameObject setPosIfAllBought;
			
	void Start (){
		score = (Score)(GameObject.FindWithTag("GUI").GetComponent(typeof(Score)));
		
		UnityEngine.Analytics.Experimental.AnalyticsEvent.AdOffer( true, UnityEngine.Analytics.Experimental.AdvertisingNetwork.Unity,"x2_cash", null);
		
		title.text = Locations.getNameByNameScene(Application.loadedLevelName);
		
		if (Application.loadedLevelName == "EditorPlay")
			title.text = PlayerPrefs.GetString("Editor_Name_" + PlayerPrefs.GetInt("Editor_ID"));
		
		///IAP buyer
		
		int rand = UnityEngine.Random.Range(0 , 3);
		
        // Range(0, 3) gives 0, 1 or 2, which picks one offer. If that product's PlayerPrefs key
        // exists or its object is unset, the fallback object is shown instead.
        if (rand % 3 == 0 && !(PlayerPrefs.HasKey("IAP_Tricks")) && IAPstunts)
            this.IAPstunts.SetActive(true);
        else if (rand % 3 == 1 && !(PlayerPrefs.HasKey("OpenAllBikes")) && IAPallBikes)
           this.IAPallBikes.SetActive(true);
        else if(rand % 3 == 2 && !(PlayerPrefs.HasKey("OpenAllMaps")) && IAPallMaps)
            this.IAPallMaps.SetActive(true); 
        else if (setPosIfAllBought)
            this.setPosIfAllBought.SetActive(true);
				
						
						
		// EnableList must run first so the substrate shows totals that include every row.
		EnableList();
		
		EnableSubstrate();
		
	}
	
	/// <summary>
	/// Writes the accumulated score and cash totals into the substrate's third and fifth children.
	/// </summary>
	public void EnableSubstrate()
	{
		((Text)(substrate.GetChild(2).GetComponent(typeof(Text)))).text = "" + allScore ;
		((Text)(substrate.GetChild(4).GetComponent(typeof(Text)))).text = "" + allCash;
	}
	
	
	/// <summary>
	/// Fills rows from index 0 in this order: completed missions, the score row, then optional
	/// bonuses. curList is the next free row.
	/// </summary>
	public void EnableList (){

		int curList = 0;
		
		for (int i = 0 ; i < score.completedOnGame.Length ; i ++)
		{
			if (score.completedOnGame[i])
			{
				// Each completed mission row gets the icon, 0 score and 100 cash.
				SetupObject (curList , true , score.mission.curMission[i].nameTrick, 0 , 100);
				curList ++;
			}
		}
		
		// The score row's cash is floor(curScore * forTestValue). For example, 1234 points at 0.1
		// gives 123.
		SetupObject (curList , false , LanguageManager.Instance.GetTextValue("GamePlay.Finish.NonMission") , (int)score.curScore , (int)Mathf.Floor(score.curScore * forTestValue));
		curList ++;
		
		// curList equals 5 here only when four missions were completed, because the score row adds
		// one.
		if(curList == 5)
		{
			SetupObject(curList , false , LanguageManager.Instance.GetTextValue("GamePlay.Finish.AllMission")  , 0 , 50);
			curList++;
		}
		
		// Beating the stored best for this scene saves the new best and adds an 80-cash row.
		if(PlayerPrefs.GetInt("BestResults_" + Application.loadedLevelName) < score.curScore)
		{
			PlayerPrefs.SetInt("BestResults_" + Application.loadedLevelName , (int)score.curScore);
			SetupObject(curList , false , LanguageManager.Instance.GetTextValue("GamePlay.Finish.BestScore")  , 0 , 80);
			curList ++;
		}
		
		
		// Removes the unused template rows. Destroy takes effect after the frame, so childCount
		// and the indices stay fixed during the loop.
		for (int i = curList ; i < rootList.childCount ; i ++)
		{
			Destroy (rootList.GetChild(i).gameObject);
		}
		
		rootList.GetChild(0).gameObject.SetActive(true);
		
		if(Application.loadedLevelName != "EditorPlay")
		{
			// The layout shifts with the row count. With 3 rows, the substrate goes to y = 100 -
			// 210 = -110 and the root to y = -170 + 105 = -65.
			int newY = (100 - (curList * 70));
			
			Vector2 substratePos = substrate.anchoredPosition;
			substratePos.y = newY;
			substrate.anchoredPosition = substratePos;
			
			int newHeightRoot = -170 + (curList * 35);
			
			Vector2 rootPos = root.anchoredPosition;
			rootPos.y = newHeightRoot;
			root.anchoredPosition = rootPos;
		}
		else
			{  
				// In EditorPlay no row was paid out. Instead the shown total is scaled by
				// CashMultilpier, default 0.4, so 200 becomes 80 after truncation.
				allCash = (int)(allCash * ABTestingWrapper.GetFloat ("CashMultilpier" , 0.4f));
				allCash = (int)Mathf.Round(allCash);
			}	
		
		var ePar = new Dictionary<string , object>();
		ePar.Add("Score" , score.curScore);
		ePar.Add("Best score" , score.bestScore);
		ePar.Add("Add cash" , allCash);
		// The level index reported is the loaded build index minus one.
		UnityEngine.Analytics.Experimental.AnalyticsEvent.LevelComplete(Application.loadedLevel - 1, Locations.getNameByNameScene(Application.loadedLevelName), ePar); 
	}
	
	
	/// <summary>
	/// Row children are used as follows: 0 is the mission icon, 1 the title, 3 the score and 5 the
	/// cash.
	/// </summary>
	public void SetupObject ( int num , bool iconCheck ,  string title , int score , int cash ){
	
		Transform curTransform = rootList.GetChild(num);
		
		if (iconCheck)
		{
			curTransform.GetChild(0).gameObject.SetActive(true);
			((Text)(curTransform.GetChild(1).GetComponent(typeof(Text)))).color = Color.green;
		}
				
		Text curTxt = (Text)((curTransform.GetChild(1)).GetComponent(typeof(Text)));
				
		curTxt.text = title;
		((Text)((rootList.GetChild(num).GetChild(3)).GetComponent(typeof(Text)))).text = "" + score ;
		((Text)((rootList.GetChild(num).GetChild(5)).GetComponent(typeof(Text)))).text = "" + cash;
		
		allCash += cash;
		allScore += score;
		
		if(Application.loadedLevelName != "EditorPlay")
		{
			// Outside EditorPlay each row pays out immediately, passing the negated cash to
			// buyItemByCash and the score to addRaiting.
			Player.buyItemByCash(-cash);
			Player.addRaiting(score);
		}
		
	}
	
	public void Update(){
		// In EditorPlay, a finished ad pays allCash once more, disables the button at root child 2
		// and clears stateAd. Elsewhere this method leaves stateAd set.
		if(ads.stateAd)
		{
			Debug.Log("finish ads");
		
			if (Application.loadedLevelName == "EditorPlay")
			{
				Player.buyItemByCash(-allCash);
				
				Button btnDoubleCashEditor = (Button)(root.transform.GetChild(2).GetComponent(typeof(Button)));
				btnDoubleCashEditor.interactable = false;
				
				Debug.Log("Get prize editor");
				ads.stateAd = false;
			}
		}
	}
}
