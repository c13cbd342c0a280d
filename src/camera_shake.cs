using UnityEngine;

/// <summary>
/// On the main camera, after the follow script: receives DoShake on a ramming hit.
/// </summary>
public class camera_shake : MonoBehaviour {

	public float shake_time=0.3f;
	public float amount=0.2f;
	private float shake_left;
	private float side=1;
	
	public void DoShake(){
		shake_left=shake_time;
	}
	
	// LateUpdate runs after the follow script has placed the camera, so it shakes around that spot.
	void LateUpdate(){
		if(shake_left>0){
			shake_left-=Time.deltaTime;
			side=-side;
			transform.position=transform.position+Vector3.up*side*amount;
		}
	}
}
