/*
 * left and right move cur through textu, wrapping at both ends. Update applies the chosen texture
 * to ManMaterial each frame, and menuu loads scene 0.
 */
using UnityEngine;

public class manselect : MonoBehaviour {
	public Material ManMaterial;
	public Texture[] textu;
	public int cur;
	void left () {
		if (cur != 0) {
			cur--;		
		} else {
			cur=textu.Length-1;		
		}
	}
	void right () {
		if (cur != textu.Length-1) {
			cur++;		
		} else {
			cur=0;		
		}
	}
	void menuu () {
		Application.LoadLevel (0);		
	}
	void Update(){
		ManMaterial.mainTexture = textu [cur];
	}
}
