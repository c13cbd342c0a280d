/*
 * An enemy car entering activates the tagged trap, and a player body entering suspends it.
 */
using UnityEngine;

public class trap_ready_to_active : MonoBehaviour {
	private trap trap_script;
	public void Start(){
		trap_script = (trap) GameObject.FindGameObjectWithTag("trap").GetComponent("trap");
	}

	public void OnTriggerEnter(Collider other){
		if(other.CompareTag("enemy_car")){
			trap_script.change_active_state();
		}
		
		if(other.CompareTag("player_body")){
			trap_script.suspended_state();
		}
	}
}
