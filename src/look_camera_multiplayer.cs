/*
 * The pickup used in the whole-game mode. It faces the main camera every frame, like look_camera,
 * but writes to CarMainWholeGamePlayControl instead of CarMain. On contact with "body" it plays
 * the pickup sound and either refills health to 100 or adds 20 to the timer. It always asks the
 * root's active_power for the next pickup, then deactivates.
 */
using UnityEngine;

public class look_camera_multiplayer : MonoBehaviour {

	public Transform trans;
	public CarMainWholeGamePlayControl main_script;
	public active_power power_script;
	private GUIText global_text;
	public bool for_health,for_time;
	public look_camera_multiplayer(){
		
	}
	// Use this for initialization
	void Start () {
		trans=(Transform)Camera.main.GetComponent("Transform");
		// Start overwrites both public references, so values assigned in the Inspector are
		// replaced at startup.
		main_script= (CarMainWholeGamePlayControl)GameObject.FindGameObjectWithTag("carMain").GetComponent("CarMainWholeGamePlayControl");
		power_script=(active_power)transform.root.gameObject.GetComponent("active_power");
		global_text=(GUIText)GameObject.FindGameObjectWithTag("global_text").GetComponent("GUIText");
	}
	
	// Update is called once per frame
	void Update () {
		trans=(Transform)Camera.main.GetComponent("Transform");
		transform.LookAt(trans.position);
	}
	
	
	void  OnTriggerEnter ( Collider other  ){
		if(other.CompareTag("body"))
		{
			Camera.main.SendMessage("power_picked");
			if(for_health){
				print("Corwin");
				main_script.health_bar=100;
				global_text.text="Energy Boost";
			}
			else
				if(for_time)
				{
					main_script.timer=main_script.timer+20;
					global_text.text="Extra Time";
				}
				// This runs whether or not either flag is set, so the spawn chain continues for
				// every pickup collected.
				power_script.active_pow();
			this.active=false;
			
		}
	}
}
