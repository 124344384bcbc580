/*
 * Runs a staged tutorial on top of the gameplay controller found on the GUI-tagged object, but
 * only when the Tutor preference is 1. Otherwise the object destroys itself. curRect is the
 * current stage and selects which rectTutor panel is shown. Stages move forward either through
 * NextRect from Update, once currentFrame passes a threshold, or from ClickNext button calls. Each
 * frame, Update rewrites trick, spin and death fields on the shared controller so that only the
 * skill being taught can count. EndTutorial or Skip writes 3 to the preference, which ends the
 * tutorial for later loads.
 */
using UnityEngine;
using UnityEngine.Analytics;

[System.Serializable]
public class Tutor : MonoBehaviour
{
	ControllerStates cont;
	
	public GameObject [] startDisableObjects;
	
	public GameObject [] endTutorEnableObjects;
	
	public int curRect;
	public GameObject [] rectTutor;
	public GameObject gamePlayRect;
	
	public Restart restart;
	
	public GameObject audioGamePlay;
	
	float startTime;
	
	void Start () {
		
		// Only a stored value of 1 runs the tutorial. Skip and EndTutorial write 3, so every later
		// load destroys this object.
		if (PlayerPrefs.GetInt("Tutor") == 1)
		{
			for (int i = 0 ; i < startDisableObjects.Length ; i ++)
			{
				startDisableObjects[i].SetActive(false);
			}
			
			cont = (ControllerStates)(GameObject.FindWithTag("GUI").GetComponent(typeof(ControllerStates)));
			
			rectTutor[curRect].SetActive(true);
			gamePlayRect.SetActive(true);
			
			cont.R.gameObject.SetActive(false);
			cont.L.gameObject.SetActive(false);
			
			// Gameplay audio stays on only for variant 1 of TypeTutorial. Any other value,
			// including the default 0, mutes it.
			if(ABTestingWrapper.GetInt ("TypeTutorial",0) != 1)
				audioGamePlay.SetActive(false);
		}
		else Destroy(gameObject);
	}
	
	/// <summary>
	/// Called with a stage number, and only 0, 1, 3 and 5 do anything. Stage 0 hides its panel
	/// without advancing, so Update advances once currentFrame exceeds 365.
	/// </summary>
	public void  ClickNext ( int  num  ){
		switch (num)
		{
			case 0:
				rectTutor[num].SetActive(false);
				cont.START = true;
			break;
			
			case 1:
                NextRect();
				cont.ScreenShots = true;
			break;
			
			case 3:
				NextRect();
				cont.ScreenShots = true;
				
				cont.R.gameObject.SetActive(true);
				cont.L.gameObject.SetActive(true);
			break;
			
			case 5 :
                EndTutorial();
			break;
		}
	}
	
	
	/// <summary>
	/// Cases 0 and 1 zero the spin and trick counters and clear spinDeath on every frame, so
	/// neither can register before those stages.
	/// </summary>
	void  Update (){
		
		bool check = true;
		switch (curRect)
		{
			case 0:
				if (cont.currentFrame > 365)
				{
					NextRect();

					cont.ScreenShots = true;
				}
				
				cont.num_spin = 0;
				cont.spinDeath = false;
				
				cont.num_trick = 0;
				cont.tr.trick = 0;
			
			break;
			
			case 1:
				cont.num_spin = 0;
				cont.spinDeath = false;
				
				cont.num_trick = 0;
				cont.tr.trick = 0;
			break;
			
			case 2:
				cont.R.gameObject.SetActive(true);
				cont.L.gameObject.SetActive(true);
			
				// Stage 2 completes when jPositionTrick is 7 while ScreenShots is still true.
				// Until then, any other trick state is wiped and death is cleared, so failed
				// attempts are undone.
				if (cont.jPositionTrick == 7 && cont.ScreenShots == check)
				{
					rectTutor[curRect].SetActive(false);
					cont.ScreenShots = false;
					
					cont.R.gameObject.SetActive(false);
					cont.L.gameObject.SetActive(false);
				}
				else
				{
					if (cont.jPositionTrick != 7)
					{
						cont.num_trick = 0;
						cont.jPositionTrick = 0;
						cont.tr.trick = 0;
						
						cont.dead.death = false;
					}
				}
				
				// After the panel is hidden, frames 401 to 453 hide the controls and reset tricks.
				// From frame 454 the next stage opens.
				if (!(rectTutor[curRect].active))
				{
					if (cont.currentFrame > 453)
					{
						NextRect();
						cont.ScreenShots = true;
					}
					
					else if (cont.currentFrame > 400)
					{ 
						cont.R.gameObject.SetActive(false);
						cont.L.gameObject.SetActive(false);
						
						cont.num_trick = 0;
						cont.jPositionTrick = 0;
						cont.tr.trick = 0;
					}
				}
			break;
			
			case 4:
				// Stage 4 needs num_spin to equal exactly 12. Any other nonzero value is reset to
				// 0 on that frame.
				if (cont.num_spin == 12)
                {
                    rectTutor[curRect].SetActive(false);
                    cont.ScreenShots = false;

                    cont.R.gameObject.SetActive(false);
                    cont.L.gameObject.SetActive(false);
                }
                else
                {
                    if (cont.num_spin != 0)
                        cont.num_spin = 0;
                }

                cont.num_trick = 0;
				cont.tr.trick = 0;
				
				if (!(rectTutor[curRect].active))
				if (cont.currentFrame > 600)
					 curRect ++;
			
			break;
			
			case 5:
				cont.ScreenShots = false;
				cont.R.gameObject.SetActive(true);
				cont.L.gameObject.SetActive(true);
				
				EndTutorial();
			break;
		}
	}
	
	
	/// <summary>
	/// Hides the current stage's panel, advances curRect by one and shows the new stage's panel.
	/// </summary>
	public void NextRect ()
	{ 
		Debug.Log("next rect");
		rectTutor[curRect].SetActive(false);
		curRect ++;
		rectTutor[curRect].SetActive(true);
	}
	
	
	public void Skip ()
	{
		UnityEngine.Analytics.Experimental.AnalyticsEvent.TutorialSkip( null, null);
		// Writes 3, as EndTutorial does, so Start destroys the tutorial on later loads.
		PlayerPrefs.SetInt("Tutor" , 3);
		restart.BackInMenu();
	}
	
	public void EndTutorial()
	{
		for (int i = 0 ; i < endTutorEnableObjects.Length ; i ++)
		{
			endTutorEnableObjects[i].SetActive(true);
		}
		UnityEngine.Analytics.Experimental.AnalyticsEvent.TutorialComplete( null, null);
		PlayerPrefs.SetInt("Tutor" , 3);
		// Disabling the component stops Update, so the EndTutorial call in case 5 runs only once.
		enabled = false;
	}
}
