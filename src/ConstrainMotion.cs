/*
 * Each physics step, cancels the rigidbody's local velocity on every axis whose flag is false, so
 * only flagged axes keep moving.
 */
using UnityEngine;

[AddComponentMenu ("Physics/Constrain Motion")]
public class ConstrainMotion : MonoBehaviour {
	public bool xMotion = true;
	public bool yMotion = true;
	public bool zMotion = true;
	
	void FixedUpdate () {
		var vel = transform.InverseTransformDirection(rigidbody.velocity);
		if (xMotion) vel.x = 0;
		if (yMotion) vel.y = 0;
		if (zMotion) vel.z = 0;
		
		// VelocityChange removes the leftover components at once, whatever the mass.
		rigidbody.AddRelativeForce(-vel, ForceMode.VelocityChange);
	}
}
