/*
 * Menu button handlers: game loads scene index 2, and the other two open external web pages.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	void game () {
		Application.LoadLevel (2);		
	}
	void mann () {
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=DormeTix");
	}
	void vk () {
        Application.OpenURL ("http://vk.com/dormetix");
    }
}
