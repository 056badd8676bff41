/*
 * Opening the map pauses the game by setting timeScale to 0 and hides the controls. contt undoes
 * both.
 */
using UnityEngine;

public class MapToggle : MonoBehaviour {
	public GameObject mappp;
	public GameObject control;
	void mapp () {
		Time.timeScale = 0;	
		mappp.SetActive (true);
		control.SetActive (false);
	}
	void contt () {
		mappp.SetActive (false);
		control.SetActive (true);
		Time.timeScale = 1;
	}
}
