using UnityEngine;

/// <summary>
/// The round's controller, on the object tagged carMain: the tallies, the player's health and speed,
/// the round timer, and the state of the four touch buttons.
/// </summary>
public class CarMain : MonoBehaviour {
	public static int scores;
	public static int enemy_died;
	public static int enemy_trapped;
	public float health_bar=100;
	// Seconds left in the round; the scene sets the start value.
	public float timer;
	// Set by the countdown once it shows FIGHT.
	public bool allow_game;
	// The player car's speed in km/h.
	public float speed_of_car;
	public bool acc_pressed,brake_pressed,hand_pressed,turbo_pressed;
	public GUITexture acc_tex,brake_tex,hand_tex,turbo_tex;
	private GameObject player;
	
	void Start () {
		scores=0;
		enemy_died=0;
		enemy_trapped=0;
		player=GameObject.FindGameObjectWithTag("Player");
	}
	
	void Update () {
		if(player)
			speed_of_car=player.rigidbody.velocity.magnitude*3.6f;
		acc_pressed=is_pressed(acc_tex);
		brake_pressed=is_pressed(brake_tex);
		hand_pressed=is_pressed(hand_tex);
		turbo_pressed=is_pressed(turbo_tex);
		if(allow_game){
			timer-=Time.deltaTime;
			// Play stops when time runs out or health is gone; each message goes out once.
			if(timer<=0){
				timer=0;
				allow_game=false;
				GameObject.FindGameObjectWithTag("game_ender").SendMessage("time_finished");
			}
			else
			if(health_bar<=0){
				allow_game=false;
				player.SendMessage("make_player_dead");
			}
		}
	}
	
	bool is_pressed(GUITexture button){
		return Input.GetMouseButton(0) && button.HitTest(Input.mousePosition);
	}
}
