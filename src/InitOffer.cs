/*
 * On Awake, stores durationOffer under the nameOffer key and sends an "Offer" analytics event, but
 * only when neither nameOffer nor nameOffer + "_FirstOpen" is already saved; otherwise it does
 * nothing.
 */
using UnityEngine;

[System.Serializable]
public class InitOffer : MonoBehaviour {

	public string nameOffer;
	public int durationOffer;

	public virtual void Awake () {

		if(!PlayerPrefs.HasKey(nameOffer) && !PlayerPrefs.HasKey(nameOffer+"_FirstOpen")){			
			PlayerPrefs.SetInt(nameOffer, durationOffer);

			System.Collections.Generic.Dictionary<string, object> Parameters = new System.Collections.Generic.Dictionary<string, object> ();
			Parameters.Add (nameOffer, 1);
			
			UnityEngine.Analytics.Analytics.CustomEvent ("Offer", Parameters);
		}
		
	}

}
