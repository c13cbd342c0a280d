/*
 * Shows a "3, 2, 1, FIGHT" countdown label while game time is frozen, then starts play. OnEnable
 * sets Time.timeScale to 0 and shows "3". Nothing counts until flag is cleared by SetBoolFalse or
 * by PassingValuesForMultiPlayer.Once. Update then steps the text by counting frames. On the last
 * step it restores time, activates objs, sets allow_game on the carMain script and disables
 * itself. OnGUI draws the current text at a position scaled from a 1280x800 layout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MenageGameStartTimeCountDown : MonoBehaviour
{
	private float native_width;

	private float native_height;

	public GameObject[] objs;

	public GUISkin skin;

	private string show_text;

	private bool flag_start;

	public Rect text_R;

	private int counter;

	private int timer;

	private bool flag;

	private CarMainWholeGamePlayControl main_script;

	public MenageGameStartTimeCountDown()
	{
		// Reference resolution that OnGUI scales text_R against.
		native_width = 1280f;
		native_height = 800f;
	}

	public virtual void OnEnable()
	{
		flag = true;
		Camera.main.SendMessage("before_trap");
		show_text = "3";
		Time.timeScale = 0f;
		main_script = (CarMainWholeGamePlayControl)GameObject.FindGameObjectWithTag("carMain").GetComponent("CarMainWholeGamePlayControl");
	}

	public virtual void SetBoolFalse()
	{
		flag = false;
	}

	public virtual void Update()
	{
		// Once starts the countdown even when SetBoolFalse is never called.
		if (PassingValuesForMultiPlayer.Once)
		{
			flag = false;
		}
		if (!flag)
		{
			// The counter counts frames, not deltaTime, so it still advances while timeScale is 0.
			// It climbs 0 to 36, and the frame after that makes a step, so each step takes 37
			// frames.
			if (counter > 35)
			{
				counter = 0;
				// Each step adds 1 here and the matching branch adds 1 more, so steps land on 1,
				// 3, 5 and 7: "2", "1", "FIGHT", then the finish.
				timer += 1;
				if (timer == 1)
				{
					Camera.main.SendMessage("before_trap");
					show_text = "2";
					timer += 1;
				}
				if (timer == 3)
				{
					Camera.main.SendMessage("before_trap");
					show_text = "1";
					timer += 1;
				}
				if (timer == 5)
				{
					Camera.main.SendMessage("power_picked");
					show_text = "FIGHT";
					timer += 1;
				}
				if (timer == 7)
				{
					flag = true;
					Time.timeScale = 1f;
					enable_obj();
					main_script.allow_game = true;
					PassingValuesForMultiPlayer.Once = false;
					// A disabled behaviour gets no more Update or OnGUI calls, so the label
					// disappears.
					enabled = false;
				}
			}
			else
			{
				counter += 1;
			}
		}
	}

	public virtual void OnGUI()
	{
		// For example, a 1920x1200 screen gives sx = sy = 1.5, so text_R is given in 1280x800
		// units.
		float sx = Screen.width / native_width;
		float sy = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(sx, sy, 1f));
		GUI.Label(text_R, show_text, skin.customStyles[3]);
	}

	/// <summary>
	/// A time-based sequence ending in "Go" that sets flag_start and activates objs; WaitForSeconds
	/// uses scaled time.
	/// </summary>
	public virtual IEnumerator timer1()
	{
		yield return new WaitForSeconds(1.5f);
		show_text = "2";
		yield return new WaitForSeconds(1.5f);
		show_text = "1";
		yield return new WaitForSeconds(1.5f);
		show_text = "Go";
		yield return new WaitForSeconds(1.5f);
		flag_start = true;
		enable_obj();
	}

	public virtual void enable_obj()
	{
		foreach (GameObject obj in objs)
		{
			obj.active = true;
		}
	}

	public virtual void disable_obj()
	{
		foreach (GameObject obj in objs)
		{
			obj.active = false;
		}
	}
}
