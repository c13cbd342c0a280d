/*
 * Player bodies get fire_obj enabled unless the fire flag is set; enemy cars are told to explode.
 */
using UnityEngine;

public class trap_damage : MonoBehaviour {
	public GameObject fire_obj;
	public void OnTriggerEnter(Collider other){
		if(other.CompareTag("player_body") && (!fire_effect_decsr.flag_enabled) ){
			fire_obj.active = true;
		}
		
		if(other.CompareTag("enemy_car")){
			other.gameObject.SendMessage("explode");
		}
	}
}
