/*
 * Shows Progress as HP and raises it by half a point per second and five per hh call. Once it
 * passes 99 it loads scene "gamee".
 */
using UnityEngine;

public class HealthRegen : MonoBehaviour {
	public UnityEngine.UI.Text TimerText;
	public float Progress;
	int taps;
	bool showAd=true;
	public GameObject AdObject;
	void Start () {
		AdObject = GameObject.Find ("AdmobVNTISInterstitialObject");
	}
	void  Update  (){
		TimerText.text="HP: "+(int)Progress+"/100";
		Progress+=Time.deltaTime/2;
		if (Progress> 99) {
			Application.LoadLevel ("gamee");
		}
	}
	void hh(){
		Progress+=5;
		taps++;
		// The seventh hh call broadcasts "inst" to the ad object, and only once.
		if (showAd && taps> 6) {
			showAd=false;
			Debug.Log ("ll");
			AdObject.BroadcastMessage ("inst");
		}
	}
}
