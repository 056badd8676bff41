using UnityEngine;

public class TimedLevelLoader : MonoBehaviour {
	float tim=5;
	void  Update  (){
		tim -= Time.deltaTime;
		if (tim < 0) {
			Application.LoadLevel("bol");		
		}
	}
}
