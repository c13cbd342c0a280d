/*
 * Animates the wrecked car after the player dies, counting frames in counter. At the start, time
 * runs in slow motion while the car spins and rises. From the 26th frame, time scale is back to
 * normal and the car turns toward being upside down. One frame then snaps it flipped, lifts it and
 * shows "You Lost". Later frames keep counting, and the game is ended through game_ender.
 */
using UnityEngine;

public class player_died_car : MonoBehaviour {

	private GameObject player;
	private int counter=0;
	private bool completed=false;
	public GameObject smoke_effect;
	private GameObject game_ending_obj;
	private bool flag_extra=false;
	public BoxCollider col;
	public GameObject small_explosion;
	private float slow_motion=0.01f;
	private GUIText global_text;
	// Use this for initialization
	void Start () {
		player=GameObject.FindGameObjectWithTag("Player");
		// Time scale starts at 0.01. Update lerps it toward 1, but by a tiny factor, 0.02 times
		// the already scaled deltaTime, so it stays close to slow motion until it is set to 1.
		Time.timeScale=slow_motion;
		Destroy(this.gameObject,45);
		game_ending_obj=GameObject.FindGameObjectWithTag("game_ender");
		global_text=(GUIText)GameObject.FindGameObjectWithTag("global_text").GetComponent("GUIText");
	}
	
	// Update is called once per frame
	void Update () {
	
		// This test reads counter before it is incremented. Frames with counter 0 through 25 spin
		// the car 15 degrees per frame on x, and later frames ease toward x 180 by 0.18 per frame.
		if(counter<=25){
			slow_motion= Mathf.Lerp(slow_motion,1,(0.02f*Time.deltaTime));
			Time.timeScale=slow_motion;
			this.transform.Rotate(15,0,0);
		}
		else
		if(counter>=26){
			Time.timeScale=1;
			this.transform.eulerAngles=Vector3.MoveTowards(this.transform.eulerAngles,new Vector3(180,0,0),0.18f);
		}
		// This runs exactly once, on the frame counter reaches 32. That frame skips the increment,
		// and every later frame goes through the else branch.
		if(counter> 31 && completed==false){
			
			
			
			this.transform.eulerAngles= new Vector3(180,this.transform.eulerAngles.y,this.transform.eulerAngles.z);
			col.enabled=false;
			this.transform.eulerAngles= new Vector3(180,0,0);
			col.enabled=true;
			completed=true;
			this.transform.eulerAngles= new Vector3(180,this.transform.eulerAngles.y,this.transform.eulerAngles.z);
			this.transform.position= new Vector3(this.transform.position.x,this.transform.position.y + 2,this.transform.position.z);
			this.transform.eulerAngles= new Vector3(180,this.transform.eulerAngles.y,this.transform.eulerAngles.z);
			col.enabled=true;
			global_text.text="You Lost";
			Camera.main.SendMessage("power_picked");
		}
		else {
		counter++;
		
		
		// After the increment, counter is 1 to 19 on the first nineteen frames, lifting the car
		// 9.5 units in total.
		if(counter< 20){
			this.transform.position=new Vector3(this.transform.position.x,this.transform.position.y+0.5f,this.transform.position.z);
		}
		if(counter>50)
			global_text.text="You Lost";
		
			
		// From frame 161 onward, player_crashed is sent to the game_ender object on every frame.
		if(counter>160)
		game_ending_obj.SendMessage("player_crashed");
		}
	}
	
	
}
