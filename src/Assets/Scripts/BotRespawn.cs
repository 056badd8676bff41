/*
 * After six seconds, broadcasts "spaw" to the "city" object and then destroys its own object.
 */
using UnityEngine;

public class BotRespawn : MonoBehaviour {
	float timer=6;
	void  Update  (){
		timer -= Time.deltaTime;
		if (timer < 0) {
			GameObject city = GameObject.Find ("city");
			city.BroadcastMessage ("spaw");
			Destroy (this.gameObject);		
		}
	}
}
