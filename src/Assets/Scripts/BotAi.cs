/*
 * Drives a bot through a NavMeshAgent. It walks toward its spawn Transform until the player enters
 * its trigger, and then stands still. Once it is hit through hp, or if IsCop is set, it chases the
 * player. Within 0.9 units it turns toward the player and sends "hp" to them on a cooldown. At
 * zero health or below it broadcasts "kill" to the "city" object, spawns the ragdoll prefab in its
 * place and destroys itself.
 */
using UnityEngine;

public class BotAi : MonoBehaviour {
	public Transform spawn;
	public NavMeshAgent Agent;
	public Animator anim;
	public GameObject ragboll;
	GameObject player;
	bool chase,dead;
    public bool IsCop;
    public GameObject killsys;
	bool walk=true;
	int health=100;
	float cooldown=0.5f;
	// Use this for initialization
	void Start () {
		killsys = GameObject.Find ("city");
		anim.SetFloat ("beg",1);
	}
	// Update is called once per frame
    void Update()
    {
        // Cops look up "Player" by name on every frame, so they chase even if the player never
        // entered their trigger.
        if (IsCop)
        {
            chase = true;
            Agent.speed = 4;
            player = GameObject.Find("Player");
            
        }
        if (chase) {
			float dist=Vector3.Distance(gameObject.transform.position,player.transform.position);
			if(dist>0.9f){
				anim.SetFloat("beg",1);
				Agent.SetDestination(player.transform.position);
			}else{
				transform.rotation=Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(player.transform.position-transform.position),2*Time.deltaTime);
				
				// Cooldown starts at 0.5, so the first hit lands half a second after the bot
				// reaches the player. After that it resets to 1 second between hits.
				cooldown-=Time.deltaTime;
				if(cooldown<0){
					player.BroadcastMessage("hp");
					cooldown=1;
					anim.SetFloat("kick",0.3f);
				}else{
					anim.SetFloat("kick",0);
				}
				Agent.Stop();
				anim.SetFloat("beg",0);
			}
		}else{
			if(walk){
				anim.SetFloat("beg",1);
				Agent.SetDestination(spawn.position);
			}else{
				Agent.Stop();
				anim.SetFloat("beg",0);
			}
		}
	}
	/// <summary>
	/// Any hit switches the bot to chasing. The int Range excludes 25, so each hit removes 10 to 24
	/// health, and 100 health takes 5 to 10 hits.
	/// </summary>
	public void hp () {
		chase = true;
		if (!dead) {
			health -= Random.Range (10, 25);
			if (health <= 0) {
				killsys.BroadcastMessage ("kill");
				dead = true;
				Instantiate (ragboll, Agent.transform.position, Agent.transform.rotation);
				Destroy (this.gameObject);
			}

		}
	}
	/// <summary>
	/// Removes 200 at once, so one call always kills a bot whose health is 100 or less.
	/// </summary>
	public void hpt(){
		health -= 200;
						
		if (!dead && health <= 0) {
			killsys.BroadcastMessage ("kill");
						dead = true;
						Instantiate (ragboll, Agent.transform.position, Agent.transform.rotation);
						Destroy (this.gameObject);
			
		}
		
	}
	void  OnTriggerEnter  ( Collider other  ){
		if (other.tag == "Player") {
			// Stopping the walk also stores the player reference that the chase code reads.
			walk=false;
			player=other.gameObject;
		}
	}
	void  OnTriggerExit  ( Collider other  ){
		if (other.tag == "Player") {
			walk=true;
			anim.SetFloat("beg",1);
		}
	}
}
