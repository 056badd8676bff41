/*
 * When a car-tagged object enters, shows panel, hides panel1 and remembers the car. yes stops the
 * car and moves it to garspawn. no stops it, moves it to spawnn and hides panel.
 */
using UnityEngine;

public class ingarage : MonoBehaviour {
	public GameObject carr;
	public GameObject panel;
	public GameObject panel1;
	public GameObject garspawn;
	public GameObject spawnn;
	void  OnTriggerEnter  ( Collider other  ){
		if (other.tag == "car") {
			panel.SetActive(true);
			panel1.SetActive(false);
			Debug.Log ("fff");
			carr=other.gameObject;
		}
	}
	void yes () {
		carr.rigidbody.velocity = new Vector3 (0, 0, 0);
		carr.transform.position = garspawn.transform.position;
		carr.transform.rotation = garspawn.transform.rotation;
	}
	void no () {
		carr.rigidbody.velocity = new Vector3 (0, 0, 0);
		carr.transform.position = spawnn.transform.position;
		carr.transform.rotation = spawnn.transform.rotation;
		panel.SetActive(false);
	}
}
