/*
 * Joystick events whose name matches namejos set the animator's "beg" and "left" floats. A trigger
 * remembers the last bot that entered. kickk plays the kick and damages that bot at most once per
 * 0.4 seconds. Bots call hp to hurt the player, and below zero health the state objects are
 * swapped and root is spawned where the player stood.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {
    public Transform maxX;
    public Transform minX;
    public Transform maxZ;
    public Transform minZ;
    public Animator anim;
	public string namejos;
	float kick;
	public int Health=100;
	GameObject bot;
	public AudioClip HitSound;
	float cooldown=0.4f;
	public UnityEngine.UI.Text HpText;
	public GameObject root;
	public GameObject[] StateObjects;
	/// <summary>
	/// Each hit removes 3 to 9 health, since the int Range excludes 10. Starting from 100, dropping
	/// below zero takes 12 to 34 hits.
	/// </summary>
	public void hp(){
		Health-=Random.Range(3,10);
		audio.PlayOneShot (HitSound);
		if (Health <0) {
			StateObjects[0].SetActive(false);
			StateObjects[1].SetActive(false);
			StateObjects[2].SetActive(true);
			Instantiate (root, transform.position, transform.rotation);
			Destroy (this.gameObject);
		}
	}
	/// <summary>
	/// The handlers are removed in both OnDisable and OnDestroy, so a disabled or destroyed player
	/// receives no more joystick events.
	/// </summary>
	void OnEnable(){
		EasyJoystick.On_JoystickMove += On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
	}
	void OnDisable (){
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
	}
	void OnDestroy (){
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
	}
	void kickk () {
		kick=0.2f;
		// The hit sound plays on every press near a bot, but damage is dealt only once the
		// cooldown has run out.
		if (bot!=null) {
			audio.PlayOneShot (HitSound);
			if (cooldown<0) {
				cooldown=0.4f;
				bot.BroadcastMessage ("hp");
			}
		}
	}
	void OnTriggerEnter( Collider other  ){
		if (other.tag == "bot") {
			bot=other.gameObject;
		}
	}
	void OnTriggerExit( Collider other  ){
		if (other.tag == "bot") {
			bot=null;
		}
	}
	void Update(){
		HpText.text=Health+" hp";
		cooldown-=Time.deltaTime;
		// kick falls from 0.2 toward 0, easing the kick animation out over about 0.2 seconds.
		if (kick>0) {
			kick-=Time.deltaTime;
			anim.SetFloat ("kick",kick);
		}
	}
	void On_JoystickMove(MovingJoystick move){
		if(move.joystickName == namejos)
		{
			anim.SetFloat("beg",move.joystickAxis.y);
			anim.SetFloat("left",-move.joystickAxis.x);
		}
	}
	void On_JoystickMoveEnd(MovingJoystick move){
		if(move.joystickName == namejos)
		{
			anim.SetFloat("beg",0);
			anim.SetFloat("left",0);
		}
	}
	
}
