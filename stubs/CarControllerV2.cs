// Stand-in for the car controller store asset: whether the player drives it, and its speed in km/h.
using UnityEngine;

public class CarControllerV2 : MonoBehaviour {
	public bool canControl;
	public float Speed => rigidbody.velocity.magnitude * 3.6f;
}
