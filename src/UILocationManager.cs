/*
 * Each location is locked unless PlayerPrefs holds OpenAllMaps or that level's Open_ key. A
 * SeenOpen_ key per level lets FirstCheckOpenLocation report each opening only once.
 * ChangeLocation shows just the chosen location's image, and an index outside LocList hides them
 * all.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class LocationItem
{
	public string nameLevel;
	public UnityEngine.UI.Image Image;
	public GameObject @lock;
}

//The map window "Location_Window"
[System.SerializableAttribute()]
public class UILocationManager : MonoBehaviour
{
	public LocationItem[] LocList;
	public int curLocation;
	
	public virtual bool IsOpen ( int num )  
	{
		return PlayerPrefs.HasKey("OpenAllMaps") || PlayerPrefs.HasKey("Open_" + LocList[num].nameLevel);
	}
	
	/// <summary>
	/// Refreshes the locks and raises "NewOpenLevel" for a location opened since the last check.
	/// </summary>
	public virtual void FirstCheckOpenLocation (  )  
	{
		for (int i = 0; i < LocList.Length; i++)
		{
			if (IsOpen(i) && !PlayerPrefs.HasKey("SeenOpen_" + LocList[i].nameLevel))
			{
				PlayerPrefs.SetInt("SeenOpen_" + LocList[i].nameLevel, 1);
				// If several locations open between checks, NewOpenLevel keeps the last one in
				// LocList order.
				PlayerPrefs.SetString("NewOpenLevel", LocList[i].nameLevel);
			}
		}
		CheckOpenedLocation();
	}
	
	public virtual void CheckOpenedLocation (  )  
	{
		for (int i = 0; i < LocList.Length; i++)
			LocList[i].@lock.SetActive(!IsOpen(i));
	}
	
	public virtual void ChangeLocation ( int num )  
	{
		curLocation = num;
		for (int i = 0; i < LocList.Length; i++)
			LocList[i].Image.gameObject.SetActive(i == num);
	}
}
