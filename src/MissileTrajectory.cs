/*
 * Pushes the missile forward every physics step and, on its first contact, spawns an explosion,
 * destroys an enemy-tagged object and removes itself.
 */
using UnityEngine;

public class MissileTrajectory : MonoBehaviour {	
	public GameObject explosion;
	
	void FixedUpdate () {
		rigidbody.AddForce(transform.TransformDirection(Vector3.forward) * 200);
	}
	
	void OnCollisionEnter(Collision collision)
	{
		ContactPoint contact = collision.contacts[0];
		// The explosion appears 5 units off the surface, along the contact normal.
		GameObject explosionClone = (GameObject)Instantiate(explosion, contact.point + contact.normal * 5, Quaternion.identity);
		
		if (collision.gameObject.tag == "enemy")
			Destroy(collision.gameObject);
						
		Destroy(explosionClone, 2);
		Destroy(gameObject);
    }
}
