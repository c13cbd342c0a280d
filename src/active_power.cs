/*
 * Spawns power-up pickups by switching on one randomly chosen child from the power array. Start
 * activates one at once. Each later call to active_pow, from a collected pickup, waits power_delay
 * seconds and then activates another, choosing a different index from the previous one when more
 * than one exists.
 */
using UnityEngine;
using System.Collections;

public class active_power : MonoBehaviour {
	
	[HideInInspector]
	public bool active_flag;
	public GameObject[] power;
	public int max_power_up;
	public int power_delay;
	private int power_length;
	/// <summary>
	/// This counts every activation, including the one in Start. active_pow schedules another
	/// activation only while the count is below max_power_up.
	/// </summary>
	private int current_booster;
	private int last_active;
	public active_power(){
		max_power_up=1;
		power_delay=20;
	}
	void Start () {
		power_length=power.Length;
		int rand=Random.Range(0,power_length);
		power[rand].active=true;
		current_booster++;
	}
	
	public void active_pow(){
		
		if(current_booster<max_power_up){
			print("@@@@@@@@@@@@@@@@@");
			StartCoroutine(activate_after_delay());
		}
		
	}
	
	
	
	
	IEnumerator activate_after_delay(){
		yield return new WaitForSeconds(power_delay);
		int rand=Random.Range(0,power_length);
		// This loop re-rolls until the index differs from last_active. The length check stops it
		// from looping forever when only one power exists.
		while(rand==last_active && power_length>1)
		rand=Random.Range(0,power_length);
		power[rand].active=true;
		current_booster+=1;
		last_active=rand;
	}
}
