/*
 * Pushes an enemy car forward at yaw 180, with CarControl off, until it first touches a
 * floor-tagged collider. Landing levels it, re-enables CarControl and sets the random input's
 * reset flag. One second later the ColliderMesh child hidden in Start is shown and this component
 * disables itself.
 */
using UnityEngine;
		[System.Serializable]
public class enemy_start : MonoBehaviour {

private CarExternalInputRandom random_input;
 private CarControl car_control;
private bool flag_done;
private int counter;
private bool is_enabled;

public float mass;
private GameObject col_obj;

public virtual void OnEnable(){
	// Components are looked up once and cached, so re-enabling reuses them.
	if(random_input == null) random_input = (CarExternalInputRandom)gameObject.GetComponent("CarExternalInputRandom");
	if(car_control == null) car_control = (CarControl)gameObject.GetComponent("CarControl");
	
	car_control.enabled = false;
	rigidbody.mass = mass;
	random_input.flag_reset = false;
	
	is_enabled = true;
}
// Use this for initialization
public virtual void Start () {	
	if(!flag_done){
		// Scaled by frame time: a 0.02 second frame gives 300000 × 0.02 = 6000 force.
		rigidbody.AddRelativeForce(Vector3.forward*300000.0f*Time.deltaTime);
	
	
		Vector3 angles = transform.eulerAngles;
		angles.y = 180;
		transform.eulerAngles = angles;
		angles = transform.eulerAngles;
		angles.z = 0;
		transform.eulerAngles = angles;
	}
	
	col_obj = transform.FindChild("ColliderMesh").gameObject;
	col_obj.active = false;
	
	

}

// Update is called once per frame
public virtual void Update () {
	if(is_enabled){
		rigidbody.AddRelativeForce(Vector3.forward*30000.0f*Time.deltaTime);
		
		Vector3 angles = transform.eulerAngles;
		angles.y = 180;
		transform.eulerAngles = angles;
		angles = transform.eulerAngles;
		angles.z = 0;
		transform.eulerAngles = angles;
		RaycastHit hit = new RaycastHit();
		// Only a floor hit under 2 units away snaps rotation fully level.
		if(Physics.Raycast(transform.position, -Vector3.up, out hit, 100.0f))
		{
			if(hit.collider.CompareTag("floor"))
			{
				if(hit.distance < 2)
				{
					transform.eulerAngles =	new Vector3(0, 180, 0);
				}
			
			}
		}
	}
}

public virtual void OnCollisionEnter(Collision col){
	if(col.collider.CompareTag("floor") && is_enabled){
		Vector3 angles = transform.eulerAngles;
		angles.x = 0;
		transform.eulerAngles = angles;
		angles = transform.eulerAngles;
		angles.z = 0;
		transform.eulerAngles = angles;
		flag_done = true;
		car_control.enabled = true;
		
		random_input.flag_reset = true;
		is_enabled = false;
		// Invoke finds the method by name, so renaming complete_task silently breaks this call.
		Invoke("complete_task",1);
		
	}
	
}
public virtual void complete_task(){
	col_obj.active = true;
	enabled = false;
}
}
