/*
 * Swaps the displayed car when main_menu.car_index changes. The object drops from above y = 1
 * toward 0 at 40 units per second. Once it is below 1, the old car is deactivated and the new one
 * activated, and then it rises back to y = 13. flag_changed is static, so all instances share it,
 * and Start resets it.
 */
using System;
using UnityEngine;

[Serializable]
public class car_selection : MonoBehaviour
{
	/// <summary>
	/// While this is set, a further index change waits until the current drop-and-rise finishes.
	/// </summary>
	[NonSerialized]
	public static bool flag_changed;

	public GameObject[] cars;

	private float start_pos;

	private float end_pos;

	private int last_index;

	private bool below_extreme;

	public virtual void Start()
	{
		flag_changed = false;
		last_index = main_menu.car_index;
		cars[last_index].active = true;
	}

	public virtual void Update()
	{
		if (last_index != main_menu.car_index && !flag_changed)
		{
			flag_changed = true;
		}
		if (flag_changed)
		{
			if (!below_extreme && transform.position.y > 1f)
			{
				float y = Mathf.MoveTowards(transform.position.y, 0f, 40f * Time.deltaTime);
				Vector3 position = transform.position;
				position.y = y;
				transform.position = position;
				if (transform.position.y < 1f)
				{
					below_extreme = true;
					cars[last_index].active = false;
					last_index = main_menu.car_index;
					cars[last_index].active = true;
				}
			}
			else if (below_extreme)
			{
				float y2 = Mathf.MoveTowards(transform.position.y, 13f, 40f * Time.deltaTime);
				Vector3 position2 = transform.position;
				position2.y = y2;
				transform.position = position2;
				// Exact equality works because MoveTowards returns the target itself once it is
				// within one step.
				if (transform.position.y == 13f)
				{
					below_extreme = false;
					flag_changed = false;
				}
			}
		}
	}
}
