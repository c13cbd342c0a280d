using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class tyre_rotate : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		((Component)this).transform.Rotate(10f, 0f, 0f);
	}
}
