/*
 * Spins about local z at rotateSpeed degrees per second.
 */
using UnityEngine;

public class RingRotate : MonoBehaviour {
	public float rotateSpeed = 5.0f;
	void Update () {
			transform.Rotate(0,0,rotateSpeed*Time.deltaTime);
	}
}
