/*
 * Shared car-entry UI. enter and HideEnterButton show and hide the enter button. vho swaps the
 * on-foot people objects for the driving ones and gives control to cont, and vhoex puts people[0]
 * at exete and reverses the swap. While driving, Update keeps people[0] on the car and shows the
 * exit button.
 */
using UnityEngine;

public class VehicleEntry : MonoBehaviour {
	public GameObject EnterButton;
	public GameObject butex;
	public CarControllerV2 cont;
	public GameObject[] people;
	public GameObject exete;
	public PlayerCamera camerra;
	public UnityEngine.UI.Text texx;
	public carpaint paint;
	public void enter () {
		EnterButton.SetActive(true);
	}
	public void HideEnterButton () {
		EnterButton.SetActive(false);
	}
	void vho () {
		people[0].SetActive(false);
		people[1].SetActive(false);
		people[2].SetActive(true);
		people[3].SetActive(true);
		people[4].SetActive(true);
		cont.canControl=true;
	}
	void vhoex () {
		people[0].transform.position=exete.transform.position;
		people[0].SetActive(true);
		people[1].SetActive(true);
		people[2].SetActive(false);
		people[3].SetActive(false);
		people[4].SetActive(false);
		cont.canControl=false;
	}
	void  Update  (){
		texx.text="Speed: "+(int)cont.Speed;
		if(cont.canControl){
			people[0].transform.position=cont.gameObject.transform.position;
			EnterButton.SetActive(false);
			butex.SetActive(true);
		}else{
			butex.SetActive(false);
		}
	}
	void exeee () {
		Application.LoadLevel(0);
	}
}
