/*
 * On start, refreshes which locations are open. If a "NewOpenLevel" key is waiting, it shows a
 * popup with that level's name and image, then deletes the key so the popup appears once. The
 * matching location index is kept in i, and WatchLocation opens the location screen on it.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class UICheckNewLocation : MonoBehaviour {
	
	public GameObject window;
	public GameObject openObj;
	private string openedLevelName = string.Empty;
	
	public UILocationManager script;
	
	private int i;
	
	public virtual void Start (  )  
	{
		script.FirstCheckOpenLocation();
		if (PlayerPrefs.HasKey("NewOpenLevel")) {
			window.SetActive(true);
			((UnityEngine.UI.Text)(window.transform.GetChild(5).gameObject.GetComponent(typeof(UnityEngine.UI.Text)))).text = Locations.getNameByNameScene(PlayerPrefs.GetString("NewOpenLevel"));
		openedLevelName = PlayerPrefs.GetString("NewOpenLevel");
		
		Debug.Log("Open new level: " + openedLevelName);
			// If no entry matches, i keeps its previous value (0 on a fresh component), and that
			// location's image is shown.
			for (int j = 0; j < script.LocList.Length; j++) {
				if (script.LocList[j].nameLevel == PlayerPrefs.GetString("NewOpenLevel")) {
					i = j;
				}
			}
		
			
			((UnityEngine.UI.Image)(window.transform.GetChild(2).GetChild(0).gameObject.GetComponent(typeof(UnityEngine.UI.Image)))).sprite = script.LocList[i].Image.sprite;
			PlayerPrefs.DeleteKey("NewOpenLevel");
		
			
		}
	}
	
	public virtual void WatchLocation (  )  
	{
		script.gameObject.SetActive(true);
		openObj.SetActive(true);
		script.ChangeLocation (i);
	}
	
	public virtual void Main (  )  
	{
	}
	
	
}
