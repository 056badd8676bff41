using UnityEngine;

public class destr : MonoBehaviour {
	float tim=6;
	void  Update  (){
		tim -= Time.deltaTime;
		if (tim < 0) {
			GameObject city = GameObject.Find ("city");
			city.BroadcastMessage ("spaw");
			Destroy (this.gameObject);		
		}
	}
}
