/*
 * Runs a trap as a frame-counted state machine. Cooldown (2) counts down to ready (0), ready
 * counts down to active (1) unless activated sooner, and active counts back to cooldown. Suspended
 * (3) does nothing. Timers tick once every 31 or 21 unpaused frames. After no_max_avail
 * activations the cooldown stops counting.
 */
using UnityEngine;

public class trap : MonoBehaviour {
	/// <summary>
	/// 0 ready, 1 active, 2 cooling down, 3 suspended.
	/// </summary>
	[HideInInspector] public int active_state = 0;
	// published variables
	public GameObject ready_to_active_mesh;
	public GameObject active_mesh;
	public GameObject suspended_state_mesh;
	public GUIText gui_text;
	public int time_next_avail = 25;
	public int no_max_avail = 2;
	private int ready_to_timer=20;
	private int counter = 0;
	private int trap_time;
	private int next_avail_delay;
	private int current_active = 0;
	private GUIText global_text;
	
	public void Start(){
		active_state = 2;
		// Keeps the configured cooldown so it can be restored after each countdown.
		next_avail_delay = time_next_avail;
		
		global_text = (GUIText) GameObject.FindGameObjectWithTag("global_text").GetComponent("GUIText");
	}
	
	public void Update(){
		//freeze the game if it is PAUSE STATE
		if (Time.timeScale == 0){return;}
	
		switch (active_state){
			case 0:
				if(counter>=30){
					counter = 0;
					// 20 ticks of 31 frames before the trap activates by itself.
					ready_to_timer--;
					gui_text.text = string.Empty;
					
					if(ready_to_timer <=0){
						active_state = 1;
						change_active_state();
					}
				}else{
					counter++;
				}
				break;
			case 1:
				if(counter >= 20){
					counter = 0;
					trap_time--;
					gui_text.text = string.Empty;
					if(trap_time <=0){
						// Clears the static flag set when trigger_exit starts the trap.
						trigger_exit.player_activates = false;
						finish_trap();
					}
				}else { 
					counter++;
				}
				break;
			case 2:
				//has not been remove
				if(current_active < no_max_avail){
					if(counter >= 30){
						time_next_avail--;
						counter = 0;
						// Shows the last values, 9 down to 0.
						if(time_next_avail < 10){
							gui_text.text = time_next_avail.ToString();
						}
						
						if(time_next_avail <=0){
							counter = 0;
							active_state = 0;
							
							//SEND TO MAIN CAMERA THAT THE TRAP IS READY
							Camera.main.SendMessage("trap_ready");
													
							ready_to_active_mesh.active = true;
							global_text.text = "Trap Ready";
							ready_to_timer = 20;
							time_next_avail = next_avail_delay;
						}
					
					}else{
						counter++;
						// Counter values 15 and 30 warn the camera twice per tick once
						// time_next_avail is 10 or less.
						if(time_next_avail <=10 && counter %15 == 0){
							Camera.main.SendMessage("before_trap");
						}
					}
					
				}
				break;
			case 3:
				//suspended
				break;
		}		
	}
	
	/// <summary>
	/// Shows only the active mesh and sets 18 ticks of 21 frames.
	/// </summary>
	public void change_active_state(){
		active_state = 1;
		ready_to_active_mesh.active = false;
		active_mesh.active = true;
		suspended_state_mesh.active = false;
		counter = 0;
		gui_text.text = string.Empty;
		trap_time = 18;
		global_text.text = string.Empty;
	}
	
	/// <summary>
	/// time_next_avail was already reset when the trap became ready.
	/// </summary>
	public void finish_trap(){
		current_active++;
				
		active_state = 2;
		counter = 0;
		active_mesh.active = false;
		gui_text.text = string.Empty;
	}
	
	/// <summary>
	/// Update does nothing in state 3.
	/// </summary>
	public void suspended_state(){
		gui_text.text = string.Empty;
		active_state = 3;
		ready_to_active_mesh.active = false;
		suspended_state_mesh.active = true;
	}
}
