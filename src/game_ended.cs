/*
 * Ends a round and shows the results screen. A time-up (time_finished) blurs the view, decides win
 * or loss from CarMain's counters, hides the carMain object and shows "Time Up" or "You Won". It
 * then waits 5 seconds. A crash (player_crashed) is always a loss and goes straight to results.
 * Both paths reach disable_objects at most once, which saves progress, sets the score count-up
 * speed, deactivates play objects and adds an ad component. OnGUI counts the total score up and
 * offers buttons when the count-up finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class game_ended : MonoBehaviour
{
	[NonSerialized]
	public static int ads_looper;

	private float native_width;

	private float native_height;

	private bool game_status;

	private bool results_shown;

	private GUIText global_text;

	private GameObject main_obj;

	private bool flag_time_finished;

	public GameObject player;

	public Blur blur;

	public GUISkin skin;

	public CarMain main_script;

	public int enemies_to_kill;

	public int enemies_to_trap;

	public GameObject[] objs_to_disable;

	public Texture2D bg;

	public GUIStyle restart;

	public Rect restartR;

	public GUIStyle home;

	public Rect homeR;

	public GUIStyle next;

	public Rect nextR;

	private int car_destroyed;

	private int car_trapped;

	private int car_hitted;

	private int total_scores;

	private int car_destroyed_temp;

	private int car_trapped_temp;

	private int car_hitted_temp;

	private int total_scores_temp;

	private float speed;

	public Rect car_destroyedR;

	public Rect car_trappedR;

	public Rect car_hitR;

	public Rect total_scoreR;

	public Texture2D level_successful;

	public Rect level_successfulR;

	public Texture2D level_failed;

	public Rect level_failedR;

	public game_ended()
	{
		native_width = 1280f;
		native_height = 800f;
	}

	public virtual void Start()
	{
		global_text = (GUIText)GameObject.FindGameObjectWithTag("global_text").GetComponent("GUIText");
		main_obj = GameObject.FindGameObjectWithTag("carMain");
		player = GameObject.FindGameObjectWithTag("Player");
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		float sx = Screen.width / native_width;
		float sy = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(sx, sy, 1f));
		// Nothing is drawn until one of the end paths sets results_shown.
		if (results_shown)
		{
			GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), bg);
			car_destroyed_temp = (int)Mathf.MoveTowards(car_destroyed_temp, car_destroyed, 200f * Time.deltaTime);
			car_trapped_temp = (int)Mathf.MoveTowards(car_trapped_temp, car_trapped, 200f * Time.deltaTime);
			car_hitted_temp = (int)Mathf.MoveTowards(car_hitted_temp, car_hitted, 200f * Time.deltaTime);
			if (total_scores_temp != total_scores)
			{
				// The int cast drops the fraction. With total_scores 2100, speed is 2000, and at
				// 60 fps each frame adds 33 rather than 33.3.
				total_scores_temp = (int)Mathf.MoveTowards(total_scores_temp, total_scores, speed * Time.deltaTime);
			}
			GUI.Label(total_scoreR, total_scores_temp.ToString(), skin.customStyles[4]);
			GUI.Label(car_destroyedR, car_destroyed.ToString(), skin.customStyles[4]);
			GUI.Label(car_trappedR, car_trapped.ToString(), skin.customStyles[4]);
			GUI.Label(car_hitR, car_hitted.ToString(), skin.customStyles[4]);
			// Home, restart and next appear only after the displayed total reaches the real one.
			if (total_scores_temp == total_scores)
			{
				if (GUI.Button(homeR, string.Empty, home))
				{
					Application.LoadLevel("main_menu");
				}
				if (GUI.Button(restartR, string.Empty, restart))
				{
					Application.LoadLevel(Application.loadedLevel);
				}
				if (game_status)
				{
					GUI.DrawTexture(level_successfulR, level_successful);
					if (GUI.Button(nextR, string.Empty, next))
					{
						main_menu.next_state = true;
						Application.LoadLevel("main_menu");
					}
				}
				else
				{
					GUI.DrawTexture(level_failedR, level_failed);
				}
			}
		}
	}

	public virtual void time_finished()
	{
		if (!flag_time_finished)
		{
			flag_time_finished = true;
			blur.enabled = true;
			blur.blurSize = 8f;
			// Both targets must be met. With enemies_to_kill 5 and enemies_to_trap 2, a round of 6
			// destroyed and 1 trapped is a loss.
			if (enemies_to_kill <= CarMain.enemy_died && CarMain.enemy_trapped >= enemies_to_trap)
			{
				game_status = true;
			}
			else
			{
				game_status = false;
			}
			car_destroyed = CarMain.enemy_died;
			car_trapped = CarMain.enemy_trapped;
			// Trapped cars are counted inside enemy_died: 6 destroyed with 2 trapped gives 4 hit.
			car_hitted = car_destroyed - car_trapped;
			total_scores = CarMain.scores;
			main_obj.active = false;
			if (!game_status)
			{
				global_text.text = "Time Up";
				Camera.main.SendMessage("power_picked");
			}
			else
			{
				global_text.text = "You Won";
				Camera.main.SendMessage("power_picked");
			}
			// The results screen follows only after the 5-second wait.
			StartCoroutine(wait_and_end());
		}
	}

	public virtual void player_crashed()
	{
		// A crash after time-up, or after the results are shown, does nothing.
		if (!results_shown && !flag_time_finished)
		{
			blur.enabled = true;
			blur.blurSize = 8f;
			results_shown = true;
			car_destroyed = CarMain.enemy_died;
			car_trapped = CarMain.enemy_trapped;
			car_hitted = car_destroyed - car_trapped;
			total_scores = CarMain.scores;
			// A crash is always a loss, so it never raises the saved level_cleared.
			game_status = false;
			disable_objects();
		}
	}

	public virtual void disable_objects()
	{
		int level = main_menu.level_no;
		// GetInt returns 0 when the key has never been saved.
		int cleared = PlayerPrefs.GetInt("level_cleared");
		// Progress only moves up, so replaying an earlier level leaves it unchanged.
		if (game_status && level > cleared)
		{
			PlayerPrefs.SetInt("level_cleared", level);
		}
		// Count-up speed is total minus 100, never below 500. A total of 300 counts up at 500 per
		// second, about 0.6 s.
		speed = total_scores - 100f;
		if (speed < 500f)
		{
			speed = 500f;
		}
		foreach (GameObject obj in objs_to_disable)
		{
			obj.active = false;
		}
		// FindGameObjectsWithTag returns only active objects, so cars already deactivated are
		// skipped.
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("enemy_car"))
		{
			enemy.active = false;
		}
		// player comes from the Player tag in Start and is null if no such object existed.
		if (player != null)
		{
			player.active = false;
		}
		Show();
	}

	public virtual IEnumerator wait_and_end()
	{
		yield return new WaitForSeconds(5f);
		// A crash that ended the round first has already shown the results, so they are not shown
		// twice.
		if (!results_shown)
		{
			results_shown = true;
			disable_objects();
		}
	}

	public virtual void Show()
	{
		// Each call creates a new empty GameObject and adds the component named
		// "AdmobInterstitial" to it.
		GameObject ad_holder = new GameObject();
		ad_holder.AddComponent("AdmobInterstitial");
	}
}
