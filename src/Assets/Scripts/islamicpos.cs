using UnityEngine;

public class aipos : MonoBehaviour {
	public Transform[] spawns;
	
	void  OnTriggerEnter  ( Collider other  ){
		if (other.tag == "bot") {
			BotAi k=other.gameObject.GetComponent<BotAi>();
			int rad=Random.Range(0,spawns.Length);
			k.spawn=spawns[rad];
		}
	}
}
