/*
 * Visual starts the open animation when "Tutor" is 0. FixedUpdate then counts physics steps and
 * plays the close animation on the 70th.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class UICompletedMission : MonoBehaviour
{
	public AnimManager open;
	public AnimManager close;
	private bool active = false;
	private int frm;
	
	public virtual void FixedUpdate (  )  
	{
		if (active) {
			frm++;
		} 
		
		// At the default fixed step of 0.02 s, 70 steps is 1.4 seconds.
		if (frm == 70) {
			close.Enable();
			active = false;
			frm = 0;
		}
	}
	
	public virtual void Visual (  )  
	{
		if (PlayerPrefs.GetInt("Tutor") == 0)
		{
			active = true;
			open.Enable();
			frm = 0;
		}
	}
	
	public virtual void Main (  )  
	{
	}
	
	
}
