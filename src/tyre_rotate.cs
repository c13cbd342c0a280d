/*
 * Turns the object 10 degrees about its local x axis every frame, so spin speed depends on frame
 * rate.
 */
using System;
using UnityEngine;

[Serializable]
public class tyre_rotate : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.Rotate(10f, 0f, 0f);
	}
}
