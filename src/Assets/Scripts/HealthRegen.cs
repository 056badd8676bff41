using UnityEngine;

public class HealthRegen : MonoBehaviour {
	public UnityEngine.UI.Text TimerText;
	public float Progress;
	int ree;
	bool rrr=true;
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
		ree++;
		if (rrr && ree> 6) {
			rrr=false;
			Debug.Log ("ll");
			AdObject.BroadcastMessage ("inst");
		}
	}
}
