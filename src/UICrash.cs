using UnityEngine;

[System.SerializableAttribute()]
public class UICrash : MonoBehaviour
{
	public UnityEngine.UI.Text scr;
	private int sum;
	
	public virtual void Start (  )  
	{
		// The text's starting number becomes the target, and the display counts up from 0 to it in
		// about one second, or by one a frame for a number under the frame rate. The text must hold a
		// plain integer.
		sum = System.Int32.Parse(scr.text);
		scr.text = "0";
	}
	
	public virtual void Update (  )  
	{
		scr.text = Mathf.RoundToInt(Mathf.MoveTowards((System.Int32.Parse(scr.text)), sum, System.Math.Max(Time.deltaTime*sum, 1))) + string.Empty;
	}
	
	public virtual void Main (  )  
	{
	}
	
	
}
