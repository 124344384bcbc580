/*
 * A thumbnail button. Start looks up UISlides on "Slides" and AudioMenu on "AudioController" by
 * name. Click tells the slides to show numObject and plays the click sound, so both objects must
 * exist before Click is used.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class UIClickMiniSlider : MonoBehaviour
{
	public int numObject;
	public UISlides scriptSlides;
	public UnityEngine.UI.Image active;
	
	public AudioMenu clickAudio;
	
	public virtual void Start (  )  
	{
		scriptSlides = (UISlides)GameObject.Find("Slides").GetComponent("UISlides");
		clickAudio = (AudioMenu)GameObject.Find("AudioController").GetComponent("AudioMenu");
	}
	
	public virtual void Click (  )  
	{
		scriptSlides.ChangeObject(numObject);
		clickAudio.PlayClickSound();
	}
	
	public virtual void Main (  )  
	{
	}
	
	
}
