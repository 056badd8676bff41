/*
 * Empty component; Start and Update do nothing.
 */
using UnityEngine;

public class PoliceOfficer : MonoBehaviour {
	void  Start  (){
		
	}
	void  Update  (){
		
	}
}
