/*
 * A power-up pickup that turns each frame to face the main camera. When an object tagged "body"
 * enters it, the pickup plays the pickup sound and applies its effect to CarMain. For health, the
 * bar is set to 100; for time, the timer gains 20. It then asks the root's active_power to
 * schedule the next pickup and deactivates itself.
 */
using UnityEngine;

public class look_camera : MonoBehaviour {

	public Transform trans;
	private CarMain main_script;
	private active_power power_script;
	private GUIText global_text;
	public bool for_health,for_time;
	public look_camera(){
		
	}
	// Use this for initialization
	void Start () {
		trans=(Transform)Camera.main.GetComponent("Transform");
		main_script= (CarMain)GameObject.FindGameObjectWithTag("carMain").GetComponent("CarMain");
		power_script=(active_power)transform.root.gameObject.GetComponent("active_power");
		global_text=(GUIText)GameObject.FindGameObjectWithTag("global_text").GetComponent("GUIText");
	}
	
	// Update is called once per frame
	void Update () {
		// The camera transform is fetched again every frame, so the pickup also follows a change
		// of main camera.
		trans=(Transform)Camera.main.GetComponent("Transform");
		transform.LookAt(trans.position);
	}
	
	
	void  OnTriggerEnter ( Collider other  ){
		if(other.CompareTag("body"))
		{
			Camera.main.SendMessage("power_picked");
			if(for_health){
				main_script.health_bar=100;
				global_text.text="Energy Boost";
			}
			else
				if(for_time)
				{
					main_script.timer=main_script.timer+20;
					global_text.text="Extra Time";
				}
				// This call sits outside both branches, so it runs for every pickup that is
				// collected, whatever its type.
				power_script.active_pow();
			this.active=false;
			
		}
	}
}
