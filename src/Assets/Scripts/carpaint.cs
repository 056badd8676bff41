/*
 * left and right step cur through cartext, wrapping at both ends, and apply that texture to
 * CarMaterial. With three textures, left from 0 gives 2.
 */
using UnityEngine;

public class carpaint : MonoBehaviour {
	public Material CarMaterial;
	public Texture[] cartext;
	public int cur;
	void left () {
		if (cur != 0) {
			cur--;		
		} else {
			cur=cartext.Length-1;		
		}
		CarMaterial.mainTexture = cartext [cur];
	}
	void right () {
		if (cur != cartext.Length-1) {
			cur++;		
		} else {
			cur=0;		
		}
		CarMaterial.mainTexture = cartext [cur];
	}
	void  Update  (){
		
	}
}
