/*
 * On start, creates cur bots at random spawn points, raised 10 units. Each spaw call adds one
 * more, and every bot uses one of the first two prefabs.
 */
using UnityEngine;

public class botspawn : MonoBehaviour {
	public GameObject[] bots;
	public GameObject[] spawns;
	public int cur=5;
	void  Start  (){
		for (int i=0; i<cur; i++) {
			GameObject bot = Instantiate (bots [Random.Range(0,2)], spawns [Random.Range(0,spawns.Length)].transform.position, transform.rotation) as GameObject;
			bot.transform.Translate (Vector3.up * 10);
		}
	}
	public void spaw () {
		Debug.Log ("ll");
		Instantiate (bots [Random.Range(0,2)], spawns [Random.Range(0,spawns.Length)].transform.position, transform.rotation);
	}
}
