/*
 * Clears the physic material of this object's MeshCollider when it collides with a floor-tagged
 * object, or when remove_m is called. Nothing here puts it back.
 */
using System;
using UnityEngine;

[Serializable]
public class remove_material : MonoBehaviour
{
	private MeshCollider col;

	public virtual void Start()
	{
		col = (MeshCollider)gameObject.GetComponent("MeshCollider");
	}

	public virtual void remove_m()
	{
		col.material = null;
	}

	public virtual void OnCollisionEnter(Collision coll)
	{
		if (coll.collider.CompareTag("floor"))
		{
			print("here it is " + gameObject.name);
			col.material = null;
		}
	}
}
