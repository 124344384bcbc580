/*
 * Shows a "+N" rating popup whenever "UpdateRaiting" is stored, polling every frame and deleting
 * the key once shown. Start clears any leftover key, so a value from before the scene is never
 * shown.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.Analytics.Experimental;


[System.SerializableAttribute()]
public class UICheckNewRaiting : MonoBehaviour
{
	public GameObject @object;
	
	public virtual void Start (  )  
	{
		PlayerPrefs.DeleteKey("UpdateRaiting");
	}
	
	public virtual void Update (  )  
	{
		if (PlayerPrefs.HasKey("UpdateRaiting"))
		{
			UnityEngine.UI.Text text = (UnityEngine.UI.Text)(@object.transform.GetChild(1).gameObject.GetComponent(typeof(UnityEngine.UI.Text)));
			text.text = "+" + PlayerPrefs.GetInt("UpdateRaiting");
			@object.SetActive(true);
			PlayerPrefs.DeleteKey("UpdateRaiting");
		}
	}
	
	public virtual void Main (  )  
	{
	}
	
	
}
