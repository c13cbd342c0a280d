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
		Transform val = gameObject.transform.FindChild("ColliderMesh/MainBody");
		mat = (MeshCollider)val.gameObject.GetComponent("MeshCollider");
		flag = false;
	}

	public virtual void Update()
	{
		if (transform.position.y > 15f && !flag)
		{
			flag = true;
			mat.material = null;
			Invoke("place_material_again", 3f);
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("floor") && !flag)
		{
			flag = true;
			mat.material = null;
			Invoke("place_material_again", 3f);
		}
	}

	public virtual void place_material_again()
	{
		mat.material = m1;
		flag = false;
	}
}
