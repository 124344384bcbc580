/*
 * Shows obj once each time a "NoMoney" key appears, deleting the key so it does not reopen on the
 * next frame.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class UICheckNoMoney : MonoBehaviour
{
	
	
	public GameObject obj;
	
	public virtual void Update (  )  
	{
		if (PlayerPrefs.HasKey("NoMoney"))
		{
			obj.SetActive(true);
			PlayerPrefs.DeleteKey("NoMoney");
		} 
	}
	
	public virtual void Main (  )  
	{
	}
	
	
}
