/*
 * Drives a fire particle effect that drains the CarMain health bar while it burns. Each frame,
 * startSize shrinks by 0.003 toward 0 and health drops by the size before shrinking divided by
 * 2.5; at 0.7 that is 0.28 per frame. After about 230 frames, once the size reaches 0.01 or less,
 * the effect switches itself off.
 */
using UnityEngine;

public class fire_effect_decsr : MonoBehaviour {

	public ParticleSystem par_sys;
	/// <summary>
	/// The static flag is shared by every instance, so whichever instance changed it last sets its
	/// value.
	/// </summary>
	public static bool flag_enabled;
	private CarMain main_script;
	private float temp_size;
	
	public void Awake(){
		main_script= (CarMain)GameObject.FindGameObjectWithTag("carMain").GetComponent("CarMain");
		flag_enabled=true;
	}
	public void OnEnable(){
		par_sys.startSize=0.7f;
		flag_enabled=true;
	}
	
	public void OnDisable(){
		par_sys.startSize=0.6f;
		flag_enabled=false;
	}
	// Update is called once per frame
	void Update () {
		temp_size=par_sys.startSize;
		par_sys.startSize=Mathf.MoveTowards(temp_size,0,0.003f);
		main_script.health_bar-=temp_size/2.5f;
		
		
		if(temp_size<=0.01f){
			flag_enabled=false;
			this.active=false;
		}
		
		
	}
}
