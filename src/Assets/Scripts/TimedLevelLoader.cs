/*
 * Loads scene "bol" once five seconds of updates have passed.
 */
using UnityEngine;

public class TimedLevelLoader : MonoBehaviour {
	float timer=5;
	void  Update  (){
		timer -= Time.deltaTime;
		if (timer < 0) {
			Application.LoadLevel("bol");		
		}
	}
}
