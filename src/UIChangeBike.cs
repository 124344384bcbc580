/*
 * Drives a bike-selection screen in which bikes are grouped into three sections (bmx, mtb,
 * scooter) by article strings, and the player steps through them, switches sections or buys the
 * one shown. ChangeBike is the central routine: the navigation, section and buy methods pass it an
 * index into bike, and it rebuilds the panels, texts and buttons. The selected bike is kept in
 * PlayerPrefs under "Bike" as a stored number, which PrefsToArray and ArrayToPrefs convert to and
 * from the array index. The last chosen article of each section is kept under "ChoosedBike_" plus
 * the section number. Update eases the camera toward the active section's viewpoint and reacts to
 * a finished rewarded ad or a pending "AllBikes" key.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;

[System.SerializableAttribute()]
public class UIChangeBike : MonoBehaviour
{
	/// <summary>
	/// Indexed by array position. ArticlesToArray maps the articles "10" to "90" to positions 0 to
	/// 8, so the entry at each position should carry the matching article, or navigation will show
	/// a different bike than the one it looked up.
	/// </summary>
	public itemBike[] bike;
	/// <summary>
	/// Index into bike of the bike now shown. ChangeBike compares it with the new index before
	/// overwriting it.
	/// </summary>
	public int curObject;
	public GameObject openRect;
	public GameObject closeVideoRect;
	public GameObject closeRect;
	public GameObject closeVIPRect;
	public GameObject[] vipIAPbtn;
	public UnityEngine.UI.Text priceText;
	public UnityEngine.UI.Text nameText;
	public Transform rootIndicator;
	public UnityAds ads;
	
	public UnityEngine.UI.Button btnNext;
	public UnityEngine.UI.Button btnPrev;
	
	/// <summary>
	/// Ordered article strings for each section. A bike's position in its list decides what
	/// NextBike and PrevBike step to and which rootIndicator child is lit.
	/// </summary>
	public string[] bmxSection;
	public string[] mtbSection;
	public string[] scooterSection;
	public GameObject[] sectionsList;
	
	/// <summary>
	/// Parent of the main camera, captured in OnEnable. Update moves this parent, not the camera
	/// itself.
	/// </summary>
	private Transform cam;
	
	public virtual void OnEnable (  )  
	{
		cam = Camera.main.transform.parent;
		if ( sectionsList.Length > 0 )
		{
			// Section 0 is hidden before the saved bike's section is switched on below, so
			// returning with an mtb or scooter bike does not also leave the bmx section showing.
			sectionsList[0].SetActive(false);
		}
		// A first bike with no viewpoint marks a screen that only applies the saved bike and then
		// disables this component, so Update never runs there. Otherwise only curObject is
		// restored from the saved number.
		if ( bike[0].lookFromOpen == null )
		{
			ChangeBike(PrefsToArray(PlayerPrefs.GetInt("Bike")));
			UIChangeBike tmpScript = ((UIChangeBike)(gameObject.GetComponent(typeof(UIChangeBike))));
			tmpScript.enabled = false;
		}
		else
		{
			curObject = PrefsToArray(PlayerPrefs.GetInt("Bike"));
		}
		if ( sectionsList.Length > 0 )
		{
			sectionsList[CheckSections(bike[curObject].article)].SetActive(true);
		}
	}
	
	/// <summary>
	/// Finds the shown article in its section's list and takes the entry after it. Example: with a
	/// list {"10","20","30"} and "20" shown, nextBike becomes "30", and ArticlesToArray turns that
	/// into index 2. If the article is not found, nextBike stays empty, which ArticlesToArray maps
	/// to index 0.
	/// </summary>
	public virtual void NextBike (  )  
	{
		string nextBike = string.Empty;
		int i = 0;
		switch (CheckSections(bike[curObject].article)) 
		{
			case 0:
				for(i = 0; i < bmxSection.Length; i ++)
				{
					if (bmxSection[i] == bike[curObject].article)
					{
						nextBike = bmxSection[i+1];
					}
				}
				break;
			case 1:
				for(i = 0; i < mtbSection.Length; i ++)
				{
					if ( mtbSection[i] == bike[curObject].article )
					{
						nextBike = mtbSection[i+1];
					}
				}
				break;
			case 2:
				for(i = 0; i < scooterSection.Length; i ++)
				{
					if ( scooterSection[i] == bike[curObject].article )
					{
						nextBike = scooterSection[i+1];
					}
				}
				break;
		}
		
		ChangeBike ( ArticlesToArray( nextBike ) );
	}
	
	/// <summary>
	/// Mirror of NextBike that takes the entry before the shown article. An unmatched article
	/// likewise leads to index 0.
	/// </summary>
	public virtual void PrevBike (  )  
	{
		string prevBike = string.Empty;
		int i = 0;
		switch (CheckSections(bike[curObject].article)) 
		{
			case 0:
				for(i = 0; i < bmxSection.Length; i ++)
				{
					if (bmxSection[i] == bike[curObject].article)
					{
						prevBike = bmxSection[i-1];
					}
				}
				break;
			case 1:
				for(i = 0; i < mtbSection.Length; i ++)
				{
					if ( mtbSection[i] == bike[curObject].article )
					{
						prevBike = mtbSection[i-1];
					}
				}
				break;
			case 2:
				for(i = 0; i < scooterSection.Length; i ++)
				{
					if ( scooterSection[i] == bike[curObject].article )
					{
						prevBike = scooterSection[i-1];
					}
				}
				break;
		}
		
		ChangeBike ( ArticlesToArray( prevBike ) );
	}
	
	/// <summary>
	/// Re-applies the current bike to refresh the panels, texts and buttons without changing the
	/// selection.
	/// </summary>
	public virtual void ReOpen (  )  
	{
		ChangeBike ( curObject );
	}
	
	public virtual void Update (  )  
	{
		// The ad flag is cleared at once, so the reward runs on one frame only. BuyBike then
		// attempts the purchase of the shown bike through the usual cash path.
		if ( closeVideoRect.active && ads.stateAd )
		{
			ads.stateAd = false;
			closeVideoRect.transform.GetChild(0).gameObject.SetActive(true);
			BuyBike();
			Dictionary<string, object> setEvent = new Dictionary<string, object>();
			// The event records the bike's array index, not its article.
			setEvent.Add("Bike", ArticlesToArray(bike[curObject].article));
			Analytics.CustomEvent("Video ads bike", setEvent);
		}
		else if ( PlayerPrefs.HasKey("AllBikes") )
		{
			Player.addBArticle("20");
			Player.addBArticle("30");
			Player.addBArticle("40");
			Player.addBArticle("50");
			Player.addBArticle("60");
			Player.addBArticle("70");
			Player.addBArticle("80");
			Player.addBArticle("90");
			
			PlayerPrefs.DeleteKey("AllBikes");
			
			ChangeBike(curObject);
		}
		
		// Needs at least three sections and five bikes; bikes 1, 0 and 4 supply the mtb, bmx and
		// scooter viewpoints. Mtb is checked first, so it wins if several sections are active. The
		// factor is 0.05*deltaTime*90; at 60 frames a second that is 0.075, so each frame covers
		// 7.5% of the remaining distance.
		if ( sectionsList[1].active ) // mtb
		{
			cam.position = Vector3.Slerp(cam.position,
                bike[1].lookFromOpen.position, 0.05f*Time.deltaTime*90);
 
	        cam.rotation = Quaternion.Slerp(cam.rotation,
	                bike[1].lookFromOpen.rotation, 0.05f*Time.deltaTime*90);
		}
		else if ( sectionsList[0].active ) // bmx
		{
			cam.position = Vector3.Slerp(cam.position,
                bike[0].lookFromOpen.position, 0.05f*Time.deltaTime*90);
 
	        cam.rotation = Quaternion.Slerp(cam.rotation,
	                bike[0].lookFromOpen.rotation, 0.05f*Time.deltaTime*90);
		}
		else if ( sectionsList[2].active ) // scooter
		{
			cam.position = Vector3.Slerp(cam.position,
                bike[4].lookFromOpen.position, 0.05f*Time.deltaTime*90);
 
	        cam.rotation = Quaternion.Slerp(cam.rotation,
	                bike[4].lookFromOpen.rotation, 0.05f*Time.deltaTime*90);
		}
	}
	
	/// <summary>
	/// Makes bike num the shown bike and rebuilds every panel for it. When num equals curObject,
	/// the deselect step and the section swap are skipped, so passing the current index just
	/// refreshes the UI.
	/// </summary>
	public virtual void ChangeBike ( int num )  
	{
		if(curObject != num)
		{
			// The outgoing bike's deSelect object is switched on here; the incoming bike's object
			// is switched on further down.
			bike[curObject].deSelect.SetActive(true);
			if (CheckSections(bike[curObject].article) != CheckSections(bike[num].article))
			{
				// The sections are swapped only when they differ, and the new one is activated
				// before the old one is hidden.
				sectionsList[CheckSections(bike[num].article)].SetActive(true);
				sectionsList[CheckSections(bike[curObject].article)].SetActive(false);
			}
		}
		
		int i = 0;
		// The bike's position within its section, which stays 0 if the article is not listed.
		int byS = 0;
		switch (CheckSections(bike[num].article)) 
		{
			case 0:
				for(i = 0; i < bmxSection.Length; i ++)
				{
					if (bmxSection[i] == bike[num].article)
					{
						byS = i;
					}
				}
				break;
			case 1:
				for(i = 0; i < mtbSection.Length; i ++)
				{
					if ( mtbSection[i] == bike[num].article )
					{
						byS = i;
					}
				}
				break;
			case 2:
				for(i = 0; i < scooterSection.Length; i ++)
				{
					if ( scooterSection[i] == bike[num].article )
					{
						byS = i;
					}
				}
				break;
		}
		
		// Only the first three indicators are cleared, so byS is expected to stay within 0 to 2.
		for(i = 0; i < 3; i ++)
		{
			rootIndicator.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
		}
		rootIndicator.GetChild(byS).transform.GetChild(0).gameObject.SetActive(true);
		
		bike[num].@object.SetActive(true);
		
		// An owned bike triggers the first child of whichever locked panel is showing, then shows
		// openRect and saves the index as the selection. Example: index 0 is stored as 2 by
		// ArrayToPrefs.
		if (Player.checkBArticle(bike[num].article))
		{
			if (closeRect.active) {
				closeRect.transform.GetChild(0).gameObject.SetActive(true);
			} else if (closeVIPRect.active) {
				closeVIPRect.transform.GetChild(0).gameObject.SetActive(true);
			} else if (closeVideoRect.active) {
				closeVideoRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			openRect.SetActive(true);
			// The per-section choice is saved only on the full screen, where the first bike has a
			// viewpoint. ChangeSection reads it back.
			if ( bike[0].lookFromOpen != null )
			{
				PlayerPrefs.SetString("ChoosedBike_" + CheckSections(bike[num].article), bike[num].article);
			}
			PlayerPrefs.SetInt("Bike", ArrayToPrefs(num));
		}
		else if (bike[num].article == "20" || bike[num].article == "10" || bike[num].article == "50")
		{
			if (openRect.active) {
				openRect.transform.GetChild(0).gameObject.SetActive(true);
			} else if (closeRect.active) {
				closeRect.transform.GetChild(0).gameObject.SetActive(true);
			} else if (closeVIPRect.active) {
				closeVIPRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			
			closeVideoRect.SetActive(true);
		}
		else if (bike[num].article == "70" || bike[num].article == "60" || bike[num].article == "90")
		{
			if (openRect.active) {
				openRect.transform.GetChild(0).gameObject.SetActive(true);
			} else if (closeRect.active) {
				closeRect.transform.GetChild(0).gameObject.SetActive(true);
			} else if (closeVideoRect.active) {
				closeVideoRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			
			Dictionary<string, object> setEvent = new Dictionary<string, object>();
			setEvent.Add("Open", 1);
			Analytics.CustomEvent("Open VIP bmx", setEvent);
			
			closeVIPRect.SetActive(true);
			if (bike[num].article == "70") {
				vipIAPbtn[0].SetActive(true);
			} else {
				vipIAPbtn[0].SetActive(false);
			}
			if (bike[num].article == "60") {
				vipIAPbtn[1].SetActive(true);
			} else {
				vipIAPbtn[1].SetActive(false);
			}
			if (bike[num].article == "90") {
				vipIAPbtn[2].SetActive(true);
			} else {
				vipIAPbtn[2].SetActive(false);
			}
		}
		else
		{
			if (openRect.active) {
				openRect.transform.GetChild(0).gameObject.SetActive(true);
			} else if (closeVideoRect.active) {
				closeVideoRect.transform.GetChild(0).gameObject.SetActive(true);
			} else if (closeVIPRect.active) {
				closeVIPRect.transform.GetChild(0).gameObject.SetActive(true);
			}
			
			closeRect.SetActive(true);
		}
		// curObject is updated only here, after the checks above have compared against the
		// previous bike.
		curObject = num;
		nameText.text = bike[curObject].name;
		priceText.text = bike[curObject].price + string.Empty;
		// Articles "10", "20" and "50" hide the previous button, and "60", "70" and "90" hide the
		// next button. All other articles show both buttons.
		if (bike[num].article == "20" || bike[num].article == "10" || bike[num].article == "50")
		{
			btnNext.gameObject.SetActive(true);
			btnPrev.gameObject.SetActive(false);
		}
		else if (bike[num].article == "70" || bike[num].article == "60" || bike[num].article == "90")
		{
			btnNext.gameObject.SetActive(false);
			btnPrev.gameObject.SetActive(true);
		}
		else
		{
			btnNext.gameObject.SetActive(true);
			btnPrev.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Shows the bike last chosen in section num. When no choice is stored, GetString returns empty
	/// and the section's first listed article is used instead. Example: ChangeSection(1) with no
	/// saved key shows mtbSection[0].
	/// </summary>
	public virtual void ChangeSection ( int num )  
	{
		string unlockedBike = string.Empty;
		
		unlockedBike = PlayerPrefs.GetString("ChoosedBike_" + num);
		if (PlayerPrefs.GetString("ChoosedBike_" + num) == string.Empty)
		{
			switch (num) 
		    {
		        case 0:
		            unlockedBike = bmxSection[0];
		            break;
		        case 1:
		            unlockedBike = mtbSection[0];
		            break;
		        case 2:
		            unlockedBike = scooterSection[0];
		            break;
		    }
		}
		ChangeBike ( ArticlesToArray( unlockedBike ) );
	}
	
	/// <summary>
	/// Returns 0, 1 or 2 for the bmx, mtb or scooter list that holds idBike. The loop is bounded by
	/// bmxSection.Length, so the other two lists need at least that many entries. An article found
	/// in none of the lists yields 0.
	/// </summary>
	public virtual int CheckSections ( string idBike )  
	{
		for ( int i = 0; i < bmxSection.Length; i++ )
		{
			if ( idBike == bmxSection[i] )
			{
				return 0;
			}
			else if ( idBike == mtbSection[i] )
			{
				return 1;
			}
			else if ( idBike == scooterSection[i] )
			{
				return 2;
			}
		}
		return 0;
	}
	
	/// <summary>
	/// Button entry point that takes an index into bike directly.
	/// </summary>
	public virtual void BtnChangeBike ( int num )  
	{
		ChangeBike( num );
	}
	
	/// <summary>
	/// On a successful cash payment, records ownership, triggers the locked panel's first child and
	/// calls ChangeBike, which now sees the bike as owned and saves it. If the payment fails,
	/// nothing changes here.
	/// </summary>
	public virtual void BuyBike (  )  
	{
		if ( Player.buyItemByCash(bike[curObject].price) )
		{
			Player.addBArticle(bike[curObject].article);
			closeRect.transform.GetChild(0).gameObject.SetActive(true);
			ChangeBike(curObject);
			openRect.SetActive(true);
		}
	}
	
	/// <summary>
	/// Refreshes the panels for the current bike only; it grants nothing itself.
	/// </summary>
	public virtual void BuyAllBikes (  )  
	{
		closeRect.transform.GetChild(0).gameObject.SetActive(true);
		ChangeBike(curObject);
	}
	
	/// <summary>
	/// Restores the saved bike when the screen closes. Only owned bikes are saved, so a previewed
	/// locked bike is not left showing.
	/// </summary>
	public virtual void OnDisable (  )  
	{
		ChangeBike(PrefsToArray(PlayerPrefs.GetInt("Bike")));
	}
	
	/// <summary>
	/// Maps array index 0 to stored 2, index 1 to 1, and indices 2 to 8 to 3 to 9. Any other index
	/// gives 0, which PrefsToArray maps back to index 0.
	/// </summary>
	public virtual int ArrayToPrefs ( int num )  
	{
		switch (num) 
		{
			case 0:
	            return 2;
	        case 1:
	            return 1;
	        case 2:
	            return 3;
			case 3:
	            return 4;
	        case 4:
	            return 5;
	        case 5:
	            return 6;
			case 6:
	            return 7;
	        case 7:
	            return 8;
	        case 8:
	            return 9;
		}
		return 0;
	}
	
	/// <summary>
	/// Inverse of ArrayToPrefs. A missing "Bike" key reads as 0 and so selects index 0, the same
	/// result as stored 2.
	/// </summary>
	public virtual int PrefsToArray ( int num )  
	{
		switch (num) 
		{
			case 2:
	            return 0;
	        case 1:
	            return 1;
	        case 3:
	            return 2;
			case 4:
	            return 3;
	        case 5:
	            return 4;
	        case 6:
	            return 5;
			case 7:
	            return 6;
	        case 8:
	            return 7;
	        case 9:
	            return 8;
		}
		return 0;
	}
	
	/// <summary>
	/// Maps "10" to "90" to indices 0 to 8. An unknown, empty or null string gives 0.
	/// </summary>
	public virtual int ArticlesToArray ( string num )  
	{
		switch (num) 
		{
			case "10":
	            return 0;
	        case "20":
	            return 1;
	        case "30":
	            return 2;
			case "40":
	            return 3;
	        case "50":
	            return 4;
	        case "60":
	            return 5;
			case "70":
	            return 6;
	        case "80":
	            return 7;
	        case "90":
	            return 8;
		}
		return 0;
	}
	
	/// <summary>
	/// Reverse of ArticlesToArray; returns null outside indices 0 to 8.
	/// </summary>
	public virtual string ArrayToArticles ( int num )  
	{
		switch (num) 
		{
			case 0:
	            return "10";
	        case 1:
	            return "20";
	        case 2:
	            return "30";
			case 3:
	            return "40";
	        case 4:
	            return "50";
	        case 5:
	            return "60";
			case 6:
	            return "70";
	        case 7:
	            return "80";
	        case 8:
	            return "90";
		}
		return null;
	}
	
	public virtual void Main (  )  
	{
	}
	
	
}
