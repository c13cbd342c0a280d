/*
 * Runs the countdown before a round: OnEnable freezes time and shows 3, then Update steps the text
 * through 2, 1 and FIGHT, messaging the main camera at each step. After FIGHT it restores time,
 * activates objs, sets allow_game on CarMain and disables itself.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class game_statrter : MonoBehaviour
{
	private readonly float native_width = 1280f;

	private readonly float native_height = 800f;

	public GameObject[] objs;

	public GUISkin skin;

	private string show_text;

	private bool flag_start;

	public Rect text_R;

	private int counter;

	private int timer;

	private bool flag;

	private CarMain main_script;

	public virtual void OnEnable()
	{
		Camera.main.SendMessage("before_trap");
		show_text = "3";
		Time.timeScale = 0f;
		main_script = (CarMain)GameObject.FindGameObjectWithTag("carMain").GetComponent("CarMain");
	}

	public virtual void Update()
	{
		if (!this.flag)
		{
			// Counting frames keeps working while Time.timeScale is 0, when scaled waits would
			// stall. Each step fires on the 37th frame, once counter passes 35, and timer climbs
			// by two per step, through 1, 3, 5 and then 7, so each branch runs once.
			if (counter > 35)
			{
				counter = 0;
				timer++;
				if (timer == 1)
				{
					Camera.main.SendMessage("before_trap");
					show_text = "2";
					timer++;
				}
				if (timer == 3)
				{
					Camera.main.SendMessage("before_trap");
					show_text = "1";
					timer++;
				}
				if (timer == 5)
				{
					Camera.main.SendMessage("power_picked");
					show_text = "FIGHT";
					timer++;
				}
				if (timer == 7)
				{
					this.flag = true;
					Time.timeScale = 1f;
					enable_obj();
					main_script.allow_game = true;
					// Disabling the component stops both Update and OnGUI, so the countdown text
					// disappears.
					enabled = false;
				}
			}
			else
			{
				counter++;
			}
		}
	}

	public virtual void OnGUI()
	{
		float sx = Screen.width / native_width;
		float sy = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(sx, sy, 1f));
		GUI.Label(text_R, show_text, skin.customStyles[3]);
	}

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

	public virtual void Main()
	{
	}
}
