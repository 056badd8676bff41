/*
 * When the player enters, passes this car's controller, camera target, exit point, material and
 * three textures to the shared VehicleEntry, and shows its enter button. Leaving hides the button
 * again.
 */
using UnityEngine;

public class CarEntryTrigger : MonoBehaviour {
	public CarControllerV2 car;
	public VehicleEntry EntryZone;
	public GameObject exeet;
	public Transform carrr;
	public Material carmat;
	public Texture[] textccc;
	void  OnTriggerEnter  ( Collider other  ){
		if(other.tag=="Player"){
			EntryZone.paint.CarMaterial=carmat;
			EntryZone.paint.cartext[0]=textccc[0];
			EntryZone.paint.cartext[1]=textccc[1];
			EntryZone.paint.cartext[2]=textccc[2];
			EntryZone.enter();
			EntryZone.cont=car;
			EntryZone.camerra.target=carrr;
			EntryZone.exete=exeet;
		}
	}
	void  OnTriggerExit  ( Collider other  ){
		if(other.tag=="Player"){
			EntryZone.HideEnterButton();
		}
	}
	
}
