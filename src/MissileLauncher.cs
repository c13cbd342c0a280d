using UnityEngine;

public class MissileLauncher : MonoBehaviour {
	public GameObject missile;

    void Update () {
        if (Input.GetMouseButtonDown(0))
        {
			// We shoot from a position 10 wu in front of the launcher, and 2wu below
			var position = new Vector3(0, -0.2f, 1) * 10;
			// The local offset (0, -2, 10) becomes a world position.
			position = transform.TransformPoint(position);
			
            var missileClone = (GameObject)Instantiate(missile, position, transform.rotation);
            // Keeps the missile from hitting the launcher's own collider when it spawns.
            Physics.IgnoreCollision(missileClone.collider, collider);
        }
    }
}
