/*
 * Launches the car at the start: each frame it pushes the car forward and holds its yaw at 180
 * degrees. Once ten floor contacts are counted, it hands control to CarControl and disables
 * itself.
 */
using UnityEngine;

public class game_start : MonoBehaviour {
	
	private int counter=0;
	private bool flag_done=false;
	private CarControl control_script;

	// Use this for initialization
	void  Start () {
		control_script=(CarControl) gameObject.GetComponent("CarControl");
	}
	
	// Update is called once per frame
	void Update () {
		if(!flag_done){
			rigidbody.AddRelativeForce (Vector3.forward * 400000*Time.deltaTime);
			transform.eulerAngles=new Vector3(transform.eulerAngles.x,180,0);
		}
	}
	
	void OnCollisionStay(Collision col){
			if(col.collider.CompareTag("floor"))
			counter++;
			if(counter>=10){
				flag_done=true;
				control_script.enabled=true;
				this.enabled=false;
			}
		}
}
