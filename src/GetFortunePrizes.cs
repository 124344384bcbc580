/*
 * Hands out prizes: cash through Player.buyItemByCash, four OpenedFigure PlayerPrefs flags, or a
 * fixed article id through Player.addBArticle, logging each grant to the console.
 */
using UnityEngine;

[System.Serializable]
public class GetFortunePrizes : MonoBehaviour {


	public virtual void Start () {
	
	}

	/// <summary>
	/// The prize is negated before the call, so a value of 500 reaches buyItemByCash as -500.
	/// </summary>
	public virtual void GetCash(int value) {
		Player.buyItemByCash (-value);
		Debug.Log ("Get cash");
	}

	public virtual void VipFigure() {
		PlayerPrefs.SetInt ("OpenedFigure_" +"12", 1);
		PlayerPrefs.SetInt ("OpenedFigure_" +"9", 1);
		PlayerPrefs.SetInt ("OpenedFigure_" +"10", 1);
		PlayerPrefs.SetInt ("OpenedFigure_" +"14", 1);
		Debug.Log ("Get vip");
	}

	public virtual void GetTshirt() {
		Player.addBArticle ("519");
		Debug.Log ("Get Tshirt");
	}

	public virtual void GetTshirtColor() {
		Player.addBArticle ("531");
		Debug.Log ("Get Tshirt 531");

	}

	public virtual void GetHelmet() {
		Player.addBArticle ("695");
		Debug.Log ("Get helm");

	}

	public virtual void GetShoes() {
		Player.addBArticle ("93");
		Debug.Log ("Get shoes");
		
	}


}
