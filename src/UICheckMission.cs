/*
 * Sets each mission icon fully opaque when its mission is completed in the MissionOnLevel data,
 * and 30% opaque otherwise, rechecking on Start and on every enable. When a Score is assigned, a
 * mission completed during the current game is also shown opaque. img needs at least as many
 * entries as completedMission.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class UICheckMission : MonoBehaviour
{
	public MissionOnLevel script;
	public UnityEngine.UI.Image[] img;
	
	public Score scr;
	
	public virtual void Start (  )  
	{
		Check();
	}
	
	public virtual void OnEnable (  )  
	{
		Check();
	}
	
	public virtual void Check (  )  
	{
		for(int i = 0; i < script.completedMission.Length; i ++)
		{
			if (script.completedMission[i] == true )
			{
				Color tmpColor = img[i].color;
				tmpColor.a = 1;
				img[i].color = tmpColor;
			}
			else
			{
				Color tmpColor = img[i].color;
				tmpColor.a = 0.3f;
				img[i].color = tmpColor;
			}
			
			if (scr != null)
			{
				if (scr.completedOnGame[i] == true )
				{
					Color tmpColor = img[i].color;
					tmpColor.a = 1;
					img[i].color = tmpColor;
				}
			}
		}
	}
	
	public virtual void Main (  )  
	{
	}
	
	
}
