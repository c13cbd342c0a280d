using System;
using UnityEngine;

[Serializable]
public class remove_bouncy : MonoBehaviour
{
	private MeshCollider mat;

	public PhysicMaterial m1;

	/// <summary>
	/// True while the material is removed; blocks a second strip and a second pending restore until
	/// place_material_again runs.
	/// </summary>
	private bool flag;

	public virtual void Start()
	{
		// Expects a child at ColliderMesh/MainBody carrying a MeshCollider; without it mat is null
		// and Update fails once the height check passes.
		Transform val = ((Component)this).gameObject.transform.FindChild("ColliderMesh/MainBody");
		mat = (MeshCollider)((Component)val).gameObject.GetComponent("MeshCollider");
		flag = false;
	}

	public virtual void Update()
	{
		if (((double)((Component)this).transform.position.y > 15.0) && !flag)
		{
			flag = true;
			((Collider)mat).material = (PhysicMaterial)null;
			Invoke("place_material_again", 3f);
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if ((bool)((Component)other).CompareTag("floor") && !flag)
		{
			flag = true;
			((Collider)mat).material = (PhysicMaterial)null;
			Invoke("place_material_again", 3f);
		}
	}

	public virtual void place_material_again()
	{
		((Collider)mat).material = m1;
		flag = false;
	}
}
