/*
 * Swaps the displayed car with a horizontal slide when main_menu.car_index changes. The object
 * slides right toward x = 26. Past x = 24 the car is swapped and the object jumps to x = -40. It
 * then slides in to rest at x = -7 and restores the slower speed. flag_move is static, so all
 * instances share it, and Start resets it.
 */
using System;
using UnityEngine;

[Serializable]
public class car_selection2 : MonoBehaviour
{
	/// <summary>
	/// Stays true for the whole out-and-back slide, so a new index change is picked up only after
	/// the slide ends.
	/// </summary>
	[NonSerialized]
	public static bool flag_move;

	public GameObject[] cars;

	private float start_pos;

	private float end_pos;

	private int last_index;

	private bool below_extreme;

	private float slide_speed;

	public car_selection2()
	{
		slide_speed = 10f;
	}

	public virtual void Start()
	{
		flag_move = false;
		last_index = main_menu.car_index;
		cars[last_index].active = true;
	}

	public virtual void Update()
	{
		if (last_index != main_menu.car_index && !flag_move)
		{
			flag_move = true;
		}
		if (flag_move)
		{
			if (!below_extreme)
			{
				// Lerp(10, 40, 0.3) gives 19 units per second outward; after the jump slide_speed is
				// 40 so the inward speed is Lerp(40, 10, 0.3) = 31.
				float x = Mathf.MoveTowards(transform.position.x, 26f, Mathf.Lerp(slide_speed, 40f, 0.3f) * Time.deltaTime);
				Vector3 position = transform.position;
				position.x = x;
				transform.position = position;
				// The check uses 24, below the target of 26, so the swap happens before the object
				// stops.
				if (transform.position.x > 24f)
				{
					below_extreme = true;
					cars[last_index].active = false;
					last_index = main_menu.car_index;
					cars[last_index].active = true;
					Vector3 position2 = transform.position;
					// The new car re-enters from the far left rather than reversing back.
					position2.x = -40;
					transform.position = position2;
					slide_speed = 40f;
				}
			}
			else if (below_extreme)
			{
				float x2 = Mathf.MoveTowards(transform.position.x, -7f, Mathf.Lerp(slide_speed, 10f, 0.3f) * Time.deltaTime);
				Vector3 position3 = transform.position;
				position3.x = x2;
				transform.position = position3;
				// MoveTowards lands exactly on -7 when within a step, so the equality test ends
				// the slide.
				if (transform.position.x == -7f)
				{
					below_extreme = false;
					flag_move = false;
					slide_speed = 10f;
				}
			}
		}
	}
}
