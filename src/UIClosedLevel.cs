/*
 * Shows a level's lock state every frame by comparing Player.raiting with levelForOpen and
 * checking a per-level "OpenLevel " key. Below the threshold, the closed view shows the required
 * rating. At or above it, an unlock prompt stays until Open stores the key, after which the level
 * stays open whatever the rating.
 */
using UnityEngine;
using SmartLocalization;

[System.SerializableAttribute()]
public class UIClosedLevel : MonoBehaviour
{
	public UIChangeLevel slides;
	public int curLevel;
	
	public int levelForOpen;
	public GameObject close;
	public GameObject opened;
	public GameObject info;
	
	public bool open;
	
	public virtual void Start (  )  
	{
		StartCheck();
	}
	
	public virtual void Update (  )  
	{
		StartCheck();
	}
	
	public virtual void StartCheck (  )  
	{
		if (Player.raiting < levelForOpen && !PlayerPrefs.HasKey("OpenLevel " + curLevel))
		{
			close.SetActive(true);
			UnityEngine.UI.Text txt = (UnityEngine.UI.Text)(close.transform.GetChild(0).GetComponent(typeof(UnityEngine.UI.Text)));
			txt.text = levelForOpen + string.Empty;
			
			UnityEngine.UI.Text infotxt = (UnityEngine.UI.Text)(info.transform.GetChild(1).GetComponent(typeof(UnityEngine.UI.Text)));
			// Fills the "*" placeholder with the required rating. On later frames no "*" remains,
			// so the text is left unchanged.
			infotxt.text = infotxt.text.Replace("*", levelForOpen + string.Empty);
			
			
			
		}
		else if (Player.raiting >= levelForOpen && !PlayerPrefs.HasKey("OpenLevel " + curLevel))
		{
			opened.SetActive(true);
			UnityEngine.UI.Text txt = (UnityEngine.UI.Text)(opened.transform.GetChild(0).GetComponent(typeof(UnityEngine.UI.Text)));
			txt.text = levelForOpen + string.Empty;
		}
		else 
		{
			PlayerPrefs.SetInt("OpenLevel " + curLevel, 1);
			open = true;
			close.SetActive(false);
		}
	}
	
	public virtual void Open (  )  
	{
		if (Player.raiting >= levelForOpen)
		{
			PlayerPrefs.SetInt("OpenLevel " + curLevel, 1);
			opened.SetActive(false);
			open = true;
		}
	}
	
	public virtual void OpenInfo (  )  
	{
		// The info popup opens only for the level currently selected in the UIChangeLevel slides.
		if (curLevel == slides.curObject)
		{
			info.SetActive(true);
		}
	}
	
	public virtual void Main (  )  
	{
	}
	
	
}
