using UnityEngine;

public class BotAi : MonoBehaviour {
	public Transform spawn;
	public NavMeshAgent Agent;
	public Animator anim;
	public GameObject ragboll;
	GameObject player;
	bool bit,inst;
    public bool IsCop;
    public GameObject killsys;
	bool beg=true;
	int hpp=100;
	float timeee=0.5f;
	// Use this for initialization
	void Start () {
		killsys = GameObject.Find ("city");
		anim.SetFloat ("beg",1);
	}
	// Update is called once per frame
    void Update()
    {
        if (IsCop)
        {
            bit = true;
            Agent.speed = 4;
            player = GameObject.Find("Player");
            
        }
        if (bit) {
			float dist=Vector3.Distance(gameObject.transform.position,player.transform.position);
			if(dist>0.9f){
				anim.SetFloat("beg",1);
				Agent.SetDestination(player.transform.position);
			}else{
				transform.rotation=Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(player.transform.position-transform.position),2*Time.deltaTime);
				
				timeee-=Time.deltaTime;
				if(timeee<0){
					player.BroadcastMessage("hp");
					timeee=1;
					anim.SetFloat("kick",0.3f);
				}else{
					anim.SetFloat("kick",0);
				}
				Agent.Stop();
				anim.SetFloat("beg",0);
			}
		}else{
			if(beg){
				anim.SetFloat("beg",1);
				Agent.SetDestination(spawn.position);
			}else{
				Agent.Stop();
				anim.SetFloat("beg",0);
			}
		}
	}
	public void hp () {
		bit = true;
		if (!inst) {
			hpp -= Random.Range (10, 25);
			if (hpp <= 0) {
				killsys.BroadcastMessage ("kill");
				inst = true;
				Instantiate (ragboll, Agent.transform.position, Agent.transform.rotation);
				Destroy (this.gameObject);
			}

		}
	}
	public void hpt(){
		hpp -= 200;
						
		if (!inst && hpp <= 0) {
			killsys.BroadcastMessage ("kill");
						inst = true;
						Instantiate (ragboll, Agent.transform.position, Agent.transform.rotation);
						Destroy (this.gameObject);
			
		}
		
	}
	void  OnTriggerEnter  ( Collider other  ){
		if (other.tag == "Player") {
			beg=false;
			player=other.gameObject;
		}
	}
	void  OnTriggerExit  ( Collider other  ){
		if (other.tag == "Player") {
			beg=true;
			anim.SetFloat("beg",1);
		}
	}
}
