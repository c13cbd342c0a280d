/*
 * Ends a multiplayer round and draws its results screen. Three paths end the round: Update once no
 * object tagged enemy_car is left, player_crashed, and time_finished. time_finished sets
 * flag_time_finished at once but leaves game_ended to wait_and_end after a delay, and between them
 * the two flags let only the first path through. Each path copies the destroyed, trapped and score
 * tallies from CarMainWholeGamePlayControl statics, then disable_objects saves progress,
 * deactivates the scene and attaches an interstitial ad. Once game_ended is set, OnGUI draws the
 * results over the blurred view and counts the score up before it offers home, restart and, after
 * a win, next.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class game_ended_multiplayer : MonoBehaviour
{
	public static int ads_looper;

	private readonly float native_width = 1280f;

	private readonly float native_height = 800f;

	/// <summary>
	/// True only when time_finished judges a win, and the other end paths set it false.
	/// disable_objects reads it to save progress, and OnGUI reads it to pick the banner and the
	/// next button.
	/// </summary>
	private bool game_status;

	public bool game_ended;

	private GUIText global_text;

	private GameObject main_obj;

	private bool flag_time_finished;

	private int car_destroyed;

	private int car_trapped;

	private int car_hitted;

	private int total_scores;

	private int car_destroyed_temp;

	private int car_trapped_temp;

	private int car_hitted_temp;

	/// <summary>
	/// The displayed total starts at zero and OnGUI moves it toward total_scores each frame.
	/// </summary>
	private int total_scores_temp;

	private float speed;

	public GameObject player;

	public Blur blur;

	public GUISkin skin;

	public CarMainWholeGamePlayControl main_script;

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

	public Rect car_destroyedR;

	public Rect car_trappedR;

	public Rect car_hitR;

	public Rect total_scoreR;

	public Texture2D level_successful;

	public Rect level_successfulR;

	public Texture2D level_failed;

	public Rect level_failedR;

	public bool abc;

	/// <summary>
	/// Re-finds player, blur and main_script by tag. blur must be set before any end path runs,
	/// here, by PassingBlur or in the inspector, since each of those paths enables it.
	/// </summary>
	public virtual void PassingValues()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		blur = (Blur)GameObject.FindGameObjectWithTag("MainCamera").GetComponent(typeof(Blur));
		main_script = (CarMainWholeGamePlayControl)GameObject.FindGameObjectWithTag("carMain").GetComponent("CarMainWholeGamePlayControl");
	}

	public virtual void Start()
	{
		global_text = (GUIText)GameObject.FindGameObjectWithTag("global_text").GetComponent("GUIText");
		main_obj = GameObject.FindGameObjectWithTag("carMain");
		player = GameObject.FindGameObjectWithTag("Player");
	}

	/// <summary>
	/// A round with no enemy car left ends at most once, guarded by abc, and not once the round has
	/// ended or its time is up; the tallies are read at that moment.
	/// </summary>
	public virtual void Update()
	{
		if (GameObject.FindGameObjectWithTag("enemy_car") == null)
		{
			if (!abc && !game_ended && !flag_time_finished)
			{
				blur.enabled = true;
				blur.blurSize = 8;
				game_ended = true;
				car_destroyed = CarMainWholeGamePlayControl.enemy_died;
				car_trapped = CarMainWholeGamePlayControl.enemy_trapped;
				// Hits are destroyed cars that were not trapped, e.g. 7 destroyed and 3 trapped
				// gives 4 hits.
				car_hitted = car_destroyed - car_trapped;
				total_scores = CarMainWholeGamePlayControl.scores;
				game_status = false;
				disable_objects();
				abc = true;
			}
		}
	}

	public virtual void OnGUI()
	{
		// Dividing Screen.width by the float gives a float ratio, e.g. a 1920x1200 screen scales
		// the layout by 1.5 on both axes.
		float sx = Screen.width / native_width;
		float sy = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(sx, sy, 1f));
		if (game_ended)
		{
			GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), bg);
			car_destroyed_temp = (int)Mathf.MoveTowards(car_destroyed_temp, car_destroyed, 200f * Time.deltaTime);
			car_trapped_temp = (int)Mathf.MoveTowards(car_trapped_temp, car_trapped, 200f * Time.deltaTime);
			car_hitted_temp = (int)Mathf.MoveTowards(car_hitted_temp, car_hitted, 200f * Time.deltaTime);
			if (total_scores_temp != total_scores)
			{
				total_scores_temp = (int)Mathf.MoveTowards(total_scores_temp, total_scores, speed * Time.deltaTime);
			}
			GUI.Label(total_scoreR, total_scores_temp.ToString(), skin.customStyles[4]);
			GUI.Label(car_destroyedR, car_destroyed.ToString(), skin.customStyles[4]);
			GUI.Label(car_trappedR, car_trapped.ToString(), skin.customStyles[4]);
			GUI.Label(car_hitR, car_hitted.ToString(), skin.customStyles[4]);
			// The buttons wait until the count-up reaches the final total, so the full score is
			// shown first.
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
						// next_state makes main_menu open straight on level selection and skip its
						// ad.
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

	public virtual void PassingBlur()
	{
		blur = (Blur)GameObject.FindGameObjectWithTag("MainCamera").GetComponent(typeof(Blur));
	}

	/// <summary>
	/// Timer-expiry path: runs once, unless the round has already ended, decides win or loss from
	/// the CarMain tallies, and ends the round after a 5 second delay.
	/// </summary>
	public virtual void time_finished()
	{
		if (!flag_time_finished && !game_ended)
		{
			flag_time_finished = true;
			blur.enabled = true;
			blur.blurSize = 8;
			// Both targets must be met by CarMain's counts: with targets 5 and 2, 6 died and 2
			// trapped wins, while 6 and 1 loses.
			if (enemies_to_kill <= CarMain.enemy_died && CarMain.enemy_trapped >= enemies_to_trap)
			{
				game_status = true;
			}
			else
			{
				game_status = false;
			}
			car_destroyed = CarMainWholeGamePlayControl.enemy_died;
			car_trapped = CarMainWholeGamePlayControl.enemy_trapped;
			car_hitted = car_destroyed - car_trapped;
			total_scores = CarMainWholeGamePlayControl.scores;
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
			StartCoroutine(wait_and_end());
		}
	}

	/// <summary>
	/// Crash ends the round at once as a loss; ignored if the round has already ended or its time
	/// is up.
	/// </summary>
	public virtual void player_crashed()
	{
		if (!game_ended && !flag_time_finished)
		{
			blur.enabled = true;
			blur.blurSize = 8;
			game_ended = true;
			car_destroyed = CarMainWholeGamePlayControl.enemy_died;
			car_trapped = CarMainWholeGamePlayControl.enemy_trapped;
			car_hitted = car_destroyed - car_trapped;
			total_scores = CarMainWholeGamePlayControl.scores;
			game_status = false;
			disable_objects();
		}
	}

	public virtual void disable_objects()
	{
		// Saved progress only rises: winning level 3 with 2 cleared stores 3, but winning level 2
		// afterwards keeps 3.
		int level = main_menu.level_no;
		int cleared = PlayerPrefs.GetInt("level_cleared");
		if (game_status && level > cleared)
		{
			PlayerPrefs.SetInt("level_cleared", level);
		}
		// Bigger scores count up faster, with a floor of 500: 2000 points counts at 1900 per
		// second, about 1.05 s, while 300 points counts at 500 per second, 0.6 s.
		speed = total_scores - 100;
		if (speed < 500f)
		{
			speed = 500f;
		}
		foreach (GameObject obj in objs_to_disable)
		{
			obj.active = false;
		}
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("enemy_car"))
		{
			enemy.active = false;
		}
		if (player != null)
		{
			player.active = false;
		}
		Show();
	}

	public virtual IEnumerator wait_and_end()
	{
		// Nothing else ends the round during this wait, so the results are shown once, as
		// time_finished decided.
		yield return new WaitForSeconds(5f);
		if (!game_ended)
		{
			game_ended = true;
			disable_objects();
		}
	}

	public virtual void Show()
	{
		// Each call makes a new holder object and attaches the AdmobInterstitial component by type
		// name, and nothing here destroys the holder.
		GameObject ad_holder = new GameObject();
		ad_holder.AddComponent("AdmobInterstitial");
	}

	public virtual void Main()
	{
	}
}
