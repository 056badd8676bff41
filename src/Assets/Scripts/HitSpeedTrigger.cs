/*
 * Sends "hpt" to any bot this trigger touches while the car's speed is above 20.
 */
using UnityEngine;

public class HitSpeedTrigger : MonoBehaviour {
	public CarControllerV2 cart;
	void  OnTriggerEnter  ( Collider other  ){
		if (other.tag == "bot" && cart.Speed > 20) {
			other.gameObject.BroadcastMessage("hpt");		
		}
	}
}
