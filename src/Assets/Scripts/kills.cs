/*
 * Keeps the kill count in PlayerPrefs under "kill", so it persists between sessions, and shows it
 * every frame.
 */
using UnityEngine;

public class kills : MonoBehaviour {
	public UnityEngine.UI.Text KillText;
	void  Update  (){
		KillText.text = "KIlls:" + PlayerPrefs.GetInt ("kill");
	}
	public void kill () {
		int count = PlayerPrefs.GetInt ("kill");
		count++;
		PlayerPrefs.SetInt ("kill", count);
		PlayerPrefs.Save ();
	}
}
