using System;
using UnityEngine;

[Serializable]
public class remove_material : MonoBehaviour
{
	private MeshCollider col;

	public virtual void Start()
	{
		col = (MeshCollider)((Component)this).gameObject.GetComponent("MeshCollider");
	}

	public virtual void remove_m()
	{
		((Collider)col).material = (PhysicMaterial)null;
	}

	public virtual void OnCollisionEnter(Collision coll)
	{
		// CompareTag already returns bool; the cast changes nothing.
		if ((bool)((Component)coll.collider).CompareTag("floor"))
		{
			MonoBehaviour.print("here it is " + ((UnityEngine.Object)((Component)this).gameObject).name);
			((Collider)col).material = (PhysicMaterial)null;
		}
	}
}
