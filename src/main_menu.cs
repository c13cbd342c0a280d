/*
 * Drives the main menu: music toggle, car choice, multiplayer lobby, exit and a sliding carousel
 * of ten levels. The statics car_index, level_no and next_state carry choices across scene loads.
 * level_no is read when a round ends to save progress, and next_state opens the menu straight on
 * level selection without the ad. Update eases level_lerper toward level_inc times 1000, and OnGUI
 * offsets every level card by it, so changing level_inc slides the row, while PlayerPrefs keep the
 * chosen car, the cleared level and the music setting.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class main_menu : MonoBehaviour
{
	public static int car_index;

	public static int level_no;

	public static bool next_state;

	private readonly float native_width = 1280f;

	private readonly float native_height = 800f;

	/// <summary>
	/// OnGUI uses level[1] to level[10], so the level style array needs at least 11 entries.
	/// </summary>
	private readonly int max_levels = 10;

	/// <summary>
	/// Scroll offset in layout units: card i sits at x = 330 + i*1000 - level_lerper, so at 3000
	/// card 3 sits at x 330.
	/// </summary>
	private float level_lerper;

	private float level_threshold;

	/// <summary>
	/// Set on a wrap so the 9000-unit jump between levels 10 and 1 runs at 20000 per second instead
	/// of 2500, taking about 0.45 s.
	/// </summary>
	private bool faster;

	private bool is_main;

	private bool is_car_selection;

	private bool is_level_selection;

	private GameObject player;

	public GUISkin skin;

	public Texture2D bg;

	public GUIStyle play;

	public Rect playR;

	public GUIStyle setting;

	public Rect settingR;

	public GUIStyle more_games;

	public Rect more_gamesR;

	public GUIStyle sound;

	public Rect soundR;

	public GUIStyle g_plus;

	public Rect g_plusR;

	public GUIStyle leaderboard;

	public Rect leaderboardR;

	public GUIStyle next;

	public Rect nextR;

	public GUIStyle prev;

	public Rect prevR;

	public Rect level_nextR;

	public Rect level_prevR;

	public GUIStyle[] level;

	public Rect levelR;

	public Rect level_testR;

	public GUIStyle back;

	public Rect backR;

	private int level_inc = 1;

	private bool isMusicMute;

	public Texture2D level_locked_tex;

	public Texture2D level_cleared_tex;

	public Rect pos_testR;

	private int level_cleared;

	public Rect car_lockedR;

	public GUIStyle exit;

	public Rect exitR;

	public Rect MultiplayerRect;

	public GUIStyle MultiStyle;

	public static int ads_looper;

	public virtual void OnEnable()
	{
		PlayerPrefs.SetInt("InstantiateEnemy", 0);
	}

	public virtual void Awake()
	{
		int car_selected = PlayerPrefs.GetInt("car_selected");
		// GetInt returns 0 for a missing key, so a first run stores car 1.
		if (car_selected == 0)
		{
			PlayerPrefs.SetInt("car_selected", 1);
			car_index = 1;
		}
		else
		{
			car_index = car_selected;
		}
		Destroy(GameObject.Find("Lobby"));
	}

	public virtual void Start()
	{
		Application.targetFrameRate = 25;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		player = GameObject.FindGameObjectWithTag("Player");
		// Only the saved string yes means muted; any other value, or none saved, leaves the music
		// on.
		if (PlayerPrefs.GetString("Music") == "yes")
		{
			isMusicMute = true;
			GameManager.isMusicMute = true;
			setting.normal = setting.active;
		}
		else
		{
			isMusicMute = false;
			GameManager.isMusicMute = false;
			setting.normal = setting.focused;
		}
		level_cleared = PlayerPrefs.GetInt("level_cleared");
		// The carousel opens on the first uncleared level, e.g. 3 cleared starts at level 4; with all
		// cleared it stays on level 1.
		if (level_cleared >= 1 && level_cleared < max_levels)
		{
			level_inc = level_cleared + 1;
		}
		if (next_state)
		{
			next_state = false;
			is_level_selection = true;
		}
		else
		{
			Show();
		}
	}

	public virtual void Update()
	{
		level_threshold = level_inc * 1000;
		if (level_lerper != level_threshold)
		{
			if (!faster)
			{
				// At 2500 units per second, one card step of 1000 takes 0.4 s.
				level_lerper = Mathf.MoveTowards(level_lerper, level_threshold, 2500f * Time.deltaTime);
			}
			else
			{
				level_lerper = Mathf.MoveTowards(level_lerper, level_threshold, 20000f * Time.deltaTime);
			}
		}
	}

	public virtual void OnGUI()
	{
		float sx = Screen.width / native_width;
		float sy = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(sx, sy, 1f));
		if (!is_level_selection && !is_car_selection)
		{
			GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), bg);
			if (GUI.Button(playR, string.Empty, play))
			{
				// Car 2 is locked until 4 levels are cleared, so starting while it is locked falls
				// back to car 1.
				if (level_cleared < 4 && car_index == 2)
				{
					car_index = 1;
				}
				is_level_selection = true;
				player.active = false;
			}
			if (GUI.Button(MultiplayerRect, string.Empty, MultiStyle))
			{
				Application.LoadLevel("Lobby");
			}
			if (GUI.Button(settingR, string.Empty, setting))
			{
				if (!isMusicMute)
				{
					setting.normal = setting.active;
					isMusicMute = true;
					PlayerPrefs.SetString("Music", "yes");
					GameManager.isMusicMute = true;
				}
				else
				{
					setting.normal = setting.focused;
					isMusicMute = false;
					PlayerPrefs.SetString("Music", "no");
					GameManager.isMusicMute = false;
				}
			}
			if (GUI.Button(g_plusR, string.Empty, g_plus))
			{
				Application.OpenURL("https://www.facebook.com/examplestudiogames");
			}
			if (GUI.Button(exitR, string.Empty, exit))
			{
				showAdAndExit();
			}
			if (!car_selection2.flag_move)
			{
				if (GUI.Button(nextR, string.Empty, next))
				{
					// Cycles through cars 1, 2, 1 and saves the pick at once.
					car_index++;
					if (car_index > 2)
					{
						car_index = 1;
					}
					PlayerPrefs.SetInt("car_selected", car_index);
				}
				if (level_cleared < 4 && car_index == 2)
				{
					GUI.DrawTexture(car_lockedR, level_locked_tex);
				}
			}
		}
		if (is_level_selection)
		{
			GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), bg);
			// Card i can be played when i is at most one past level_cleared. For example, with 3
			// cleared, levels 1 to 4 load scenes named by their number, and levels 5 to 10 show a
			// lock.
			for (int i = 1; i <= max_levels; i++)
			{
				if (i - 1 == level_cleared)
				{
					if (GUI.Button(new Rect(330 + i * 1000 - level_lerper, 240f, 600f, 400f), string.Empty, level[i]))
					{
						level_no = i;
						Application.LoadLevel(i.ToString());
					}
				}
				else if (i > level_cleared)
				{
					// Locked cards still draw as buttons but ignore clicks.
					if (GUI.Button(new Rect(330 + i * 1000 - level_lerper, 240f, 600f, 400f), string.Empty, level[i]))
					{
					}
					GUI.DrawTexture(new Rect(716 + i * 1000 - level_lerper, 192f, 271f, 274f), level_locked_tex);
				}
				if (i <= level_cleared)
				{
					if (GUI.Button(new Rect(330 + i * 1000 - level_lerper, 240f, 600f, 400f), string.Empty, level[i]))
					{
						level_no = i;
						Application.LoadLevel(i.ToString());
					}
					GUI.DrawTexture(new Rect(716 + i * 1000 - level_lerper, 192f, 271f, 274f), level_cleared_tex);
				}
			}
			if (GUI.Button(level_nextR, string.Empty, next))
			{
				faster = false;
				level_inc++;
				if (level_inc > max_levels)
				{
					faster = true;
					level_inc = 1;
				}
			}
			if (GUI.Button(level_prevR, string.Empty, prev))
			{
				faster = false;
				level_inc--;
				if (level_inc < 1)
				{
					faster = true;
					level_inc = max_levels;
				}
			}
			if (GUI.Button(backR, string.Empty, back))
			{
				// Back re-activates the player object that Play hid.
				is_level_selection = false;
				player.active = true;
			}
		}
	}

	public virtual void Show()
	{
		// Each call makes a new holder object and attaches the AdmobInterstitial component by type
		// name.
		GameObject ad_holder = new GameObject();
		ad_holder.AddComponent("AdmobInterstitial");
	}

	public virtual void showAdAndExit()
	{
		GameObject ad_holder = new GameObject();
		ad_holder.AddComponent("AdmobInterstitial");
		StartCoroutine(exit_after_delay());
	}

	public virtual IEnumerator exit_after_delay()
	{
		yield return new WaitForSeconds(2f);
		Application.Quit();
	}

	public virtual void Main()
	{
	}
}
