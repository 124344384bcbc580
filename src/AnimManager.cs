using UnityEngine;

//Plays a popup's open or close animation
[System.SerializableAttribute()]
public class AnimManager : MonoBehaviour
{
	public Animator anim;
	public string nameAnim;
	
	public virtual void Enable (  )  
	{
		gameObject.SetActive(true);
		anim.Play(nameAnim);
	}
}
