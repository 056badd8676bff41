/*
 * Gives each bot that enters a random next target from spawns, so bots keep moving between points.
 */
using UnityEngine;

public class Waypoint : MonoBehaviour {
	public Transform[] spawns;
	
	void  OnTriggerEnter  ( Collider other  ){
		if (other.tag == "bot") {
			other.gameObject.GetComponent<BotAi>().spawn=spawns[Random.Range(0,spawns.Length)];
		}
	}
}
