using System;
using UnityEngine;

[Serializable]
public class remove_bouncy : MonoBehaviour
{
	private MeshCollider col;

	public PhysicMaterial m1;

	/// <summary>
	/// True while the material is removed; blocks a second strip and a second pending restore until
	/// place_material_again runs.
	/// </summary>
	private bool flag;

	public virtual void Start()
	{
		// Expects a child at ColliderMesh/MainBody carrying a MeshCollider; without it col is null
		// and Update fails once the height check passes.
		Transform body = gameObject.transform.FindChild("ColliderMesh/MainBody");
		col = (MeshCollider)body.gameObject.GetComponent("MeshCollider");
		flag = false;
	}

	public virtual void Update()
	{
		if (transform.position.y > 15f && !flag)
		{
			flag = true;
			col.material = null;
			Invoke("place_material_again", 3f);
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("floor") && !flag)
		{
			flag = true;
			col.material = null;
			Invoke("place_material_again", 3f);
		}
	}

	public virtual void place_material_again()
	{
		col.material = m1;
		flag = false;
	}
}
