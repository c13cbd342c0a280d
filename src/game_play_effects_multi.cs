/*
 * Gives the same on-screen control feedback as game_play_effects, but reads the flags from
 * CarMainWholeGamePlayControl. Each frame after Update, the hand, brake and accelerator textures
 * swap to their pressed images and halve their scale while held, and turbo swaps its texture only.
 * When Time.timeScale reaches zero all four are hidden once, and they come back once time runs
 * again.
 */
using System;
using UnityEngine;

[Serializable]
public class game_play_effects_multi : MonoBehaviour
{
	private CarMainWholeGamePlayControl main_script;

	private bool flag_paused;

	public GUITexture brake_tex;

	public GUITexture hand_tex;

	public GUITexture acc_tex;

	public GUITexture turbo_tex;

	public Texture2D brake_nor;

	public Texture2D brake_pre;

	public Texture2D acc_nor;

	public Texture2D acc_pre;

	public Texture2D hand_nor;

	public Texture2D hand_pre;

	public Texture2D turbo_normal;

	public Texture2D turbo_pressed;

	public virtual void Start()
	{
		// The carMain object must carry CarMainWholeGamePlayControl, because LateUpdate uses
		// main_script every frame without a null check.
		main_script = (CarMainWholeGamePlayControl)GameObject.FindGameObjectWithTag("carMain").GetComponent("CarMainWholeGamePlayControl");
	}

	public virtual void LateUpdate()
	{
		if (main_script.hand_pressed)
		{
			hand_tex.gameObject.transform.localScale = new Vector3(0.05f, 0.075f, 1.24f);
			hand_tex.texture = hand_pre;
		}
		else
		{
			hand_tex.gameObject.transform.localScale = new Vector3(0.1f, 0.15f, 1.24f);
			hand_tex.texture = hand_nor;
		}
		if (main_script.brake_pressed)
		{
			brake_tex.texture = brake_pre;
			brake_tex.gameObject.transform.localScale = new Vector3(0.075f, 0.1f, 1f);
		}
		else
		{
			brake_tex.texture = brake_nor;
			brake_tex.gameObject.transform.localScale = new Vector3(0.15f, 0.2f, 1f);
		}
		if (main_script.turbo_pressed)
		{
			turbo_tex.texture = turbo_pressed;
		}
		else
		{
			turbo_tex.texture = turbo_normal;
		}
		if (main_script.acc_pressed)
		{
			acc_tex.texture = acc_pre;
			acc_tex.gameObject.transform.localScale = new Vector3(0.075f, 0.13f, 1f);
		}
		else
		{
			acc_tex.texture = acc_nor;
			acc_tex.gameObject.transform.localScale = new Vector3(0.15f, 0.26f, 1f);
		}
		// flag_paused latches the pause so the hide runs once, and the re-enable runs only on
		// leaving a pause, e.g. when timeScale goes from 0 back to 1.
		if (Time.timeScale == 0f && !flag_paused)
		{
			flag_paused = true;
			hand_tex.enabled = false;
			brake_tex.enabled = false;
			turbo_tex.enabled = false;
			acc_tex.enabled = false;
		}
		else if (flag_paused && Time.timeScale > 0f)
		{
			flag_paused = false;
			hand_tex.enabled = true;
			brake_tex.enabled = true;
			turbo_tex.enabled = true;
			acc_tex.enabled = true;
		}
	}

	public virtual void Main()
	{
	}
}
