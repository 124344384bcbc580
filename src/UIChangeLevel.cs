/*
 * ChangeObject only stores the index, and each Update eases content's x toward -curObject times
 * widthSlide, so the strip glides there over frames.
 */
using UnityEngine;

//The slides: the object curObject is centred
[System.SerializableAttribute()]
public class UIChangeLevel : MonoBehaviour
{
	public RectTransform content;
	public float widthSlide;
	public int curObject;
	
	public virtual void ChangeObject ( int num )  
	{
		curObject = num;
	}
	
	public virtual void Update (  )  
	{
		Vector2 pos = content.anchoredPosition;
		pos.x = Mathf.Lerp(pos.x, -curObject * widthSlide, 10 * Time.deltaTime);
		content.anchoredPosition = pos;
	}
}
