using UnityEngine;

public class trigger_exit : MonoBehaviour {
	
	public static bool player_activates;
	public static bool go_on;
	
	private trap trap_script;
	private GameObject player;
	private bool flag;
	
	public void OnEnable(){
		go_on = true;
		flag = true;
	}
	
	public void OnDisable(){
		go_on = false;
		flag = false;
	}
	
	public void Start(){
		trap_script = (trap) GameObject.FindGameObjectWithTag("trap").GetComponent("trap");
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	/// <summary>
	/// OnEnable sets flag and the first Update clears it, so the push is applied once each time the
	/// object is enabled.
	/// </summary>
	public void Update(){
		if(flag && player!=null){
			flag = false;
			player.rigidbody.AddRelativeForce(Vector3.forward * 10000);
		}
	}
	
	/// <summary>
	/// Leaving arms the trap. player_activates lets trap.Update clear it once armed time runs out.
	/// </summary>
	public void OnTriggerExit(Collider other){
		if(other.CompareTag("player_body")){
			go_on = false;
			
			//set the state for trap
			trap_script.change_active_state();			
			
			player_activates = true;
		}
	}
}
