/*
 * Open shows the guide whose guideObj index is the stored "GameControllers" value. CloseTrick
 * switches on the fifth child of content's trick entry num.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class UIClosedTrickPause : MonoBehaviour {
	
	public SkillOnGame skill;
	public Transform content;
	
	public GameObject[] guideObj;
	
	public virtual void Start (  )  
	{
		
	}
	
	public virtual void Open (  )  
	{
		guideObj[PlayerPrefs.GetInt("GameControllers")].SetActive(true);
	}
	
	public virtual void CloseTrick ( int num )  
	{
		content.GetChild(num).GetChild(4).gameObject.SetActive(true);
	}
	
	public virtual void Main (  )  
	{
	}
	
	
}
