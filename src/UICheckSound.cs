/*
 * Chooses the on or off indicator at start from "Music". A value of 1 means on; any other value,
 * including a missing key read as 0, means off.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class UICheckSound : MonoBehaviour
{
	public GameObject on;
	public GameObject off;
	
	public virtual void Start (  )  
	{
		if (PlayerPrefs.GetInt("Music") == 1)
		{
			on.SetActive(true);
			off.SetActive(false);
		}
		else
		{
			off.SetActive(true);
			on.SetActive(false);
		}
	}
	
	public virtual void Main (  )  
	{
	}
	
	
}
