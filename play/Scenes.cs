/*
 * Builds each scene in code when the engine loads it. Register ties each name to a builder:
 * "main_menu", levels "1" to "10" sharing one arena builder, and "Lobby" with the multiplayer
 * scripts. Load runs a builder while the engine marks itself as building. Activating objects,
 * enabling scripts or adding components therefore wakes nothing, and the scripts are woken after
 * the build. make places objects, add attaches components by type or by class name, and the
 * by-name form also fills fields through reflection.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the game's scenes in code, the way the engine would load them from scene files: the
/// objects, their names, tags and components, the fields a scene file would set, and the prefabs.
/// Art is blank: textures, clips and styles are plain named objects.
/// </summary>
public static class Scenes {
	public static void Register () {
		Engine.Register("main_menu", main_menu_scene);
		// Registration order gives the scene indexes that loadedLevel and LoadLevel(int) use:
		// main_menu is 0, "1" to "10" are 1 to 10, and Lobby is 11.
		for (int i = 1; i <= 10; i++)
			Engine.Register(i.ToString(), () => arena(false));
		Engine.Register("Lobby", () => arena(true));
	}

	/// <summary>
	/// By default an object is untagged, has no parent and sits at the origin.
	/// </summary>
	static GameObject make (string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent)
			go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}
	static T add<T> (GameObject go) where T : Component {
		return go.AddComponent<T>();
	}
	/// <summary>Adds a script by class name and sets its public fields by name, so a single-player
	/// script and its multiplayer twin take the same lines.</summary>
	static Component add (GameObject go, string type, params object[] fields) {
		Component c = go.AddComponent(type);
		// The fields come in name and value pairs. For example, add(go, "CarMain", "timer", 60f)
		// sets timer to 60. GetField finds public fields inherited from base classes too, and each
		// value must match its field's type.
		for (int i = 0; i < fields.Length; i += 2)
			c.GetType().GetField((string)fields[i]).SetValue(c, fields[i + 1]);
		return c;
	}
	static Texture2D texture (string name) { return new Texture2D { name = name }; }
	static GUIStyle style (string name) { return new GUIStyle { name = name }; }
	static GUISkin skin () {
		GUISkin skin = new GUISkin { name = "skin" };
		// Five custom styles, named custom0 to custom4.
		skin.customStyles = new GUIStyle[5];
		for (int i = 0; i < skin.customStyles.Length; i++)
			skin.customStyles[i] = style("custom" + i);
		return skin;
	}
	/// <summary>The camera's sound player, each clip named after its field.</summary>
	static void sounds (GameObject camera) {
		add<AudioSource>(camera);
		PlayFX fx = add<PlayFX>(camera);
		// Each public AudioClip field gets a clip named after the field, so a played sound prints
		// as that field's name.
		foreach (FieldInfo f in typeof(PlayFX).GetFields())
			if (f.FieldType == typeof(AudioClip))
				f.SetValue(fx, new AudioClip { name = f.Name });
		add<AudioPause>(camera);
	}
	static GameObject[] cars (GameObject holder, string prefix) {
		GameObject[] cars = new GameObject[3];
		for (int i = 0; i < cars.Length; i++)
			(cars[i] = make(prefix + i, parent: holder)).active = false;
		return cars;
	}

	static void main_menu_scene () {
		// The MainCamera tag is what lets Camera.main find this camera.
		GameObject camera = make("camera", "MainCamera", z: -10);
		add<Camera>(camera);
		sounds(camera);
		GameObject music = make("music");
		add<AudioSource>(music);
		add<AudioPause>(music).isMusic = true;

		main_menu menu = add<main_menu>(make("menu"));
		menu.skin = skin();
		menu.bg = texture("bg");
		menu.play = style("play");
		menu.playR = new Rect(540, 560, 200, 100);
		menu.MultiStyle = style("multiplayer");
		menu.MultiplayerRect = new Rect(540, 680, 200, 80);
		menu.setting = style("setting");
		menu.settingR = new Rect(20, 20, 100, 100);
		menu.g_plus = style("g_plus");
		menu.g_plusR = new Rect(140, 20, 100, 100);
		menu.exit = style("exit");
		menu.exitR = new Rect(1160, 20, 100, 100);
		menu.next = style("next");
		// The car screen and the level screen share one "next" rect.
		menu.nextR = menu.level_nextR = new Rect(1100, 350, 150, 100);
		menu.prev = style("prev");
		menu.level_prevR = new Rect(30, 350, 150, 100);
		menu.back = style("back");
		menu.backR = new Rect(20, 20, 100, 100);
		menu.car_lockedR = new Rect(590, 250, 100, 100);
		menu.level_locked_tex = texture("level_locked");
		menu.level_cleared_tex = texture("level_cleared");
		// Eleven level styles, named level0 to level10.
		menu.level = new GUIStyle[11];
		for (int i = 0; i < menu.level.Length; i++)
			menu.level[i] = style("level" + i);

		GameObject player = make("Player", "Player", x: -7);
		add<car_selection2>(player).cars = cars(player, "car");
		add<start_menu_tyres>(make("tyres", parent: player));
		GameObject podium = make("podium", y: 13);
		add<car_selection>(podium).cars = cars(podium, "podium_car");
	}

	/// <summary>The arena of levels "1" to "10"; the Lobby's has the multiplayer scripts in place
	/// of their single-player twins, and plays the network lobby's part.</summary>
	static void arena (bool lobby) {
		GameObject player = make("player", "Player", y: 0.5f);
		GameObject camera = make("camera", "MainCamera", y: 5, z: 10);
		add<Camera>(camera);
		sounds(camera);
		add<SmoothFollow>(camera).target = player.transform;
		add<camera_shake>(camera);
		Blur blur = add<Blur>(camera);
		blur.enabled = false;
		add<StartAppAds>(camera);

		GameObject car_main = make("carMain", "carMain");
		// The cast works in both cases because CarMainWholeGamePlayControl derives from CarMain.
		// The round gets 60 seconds.
		CarMain main = (CarMain)add(car_main, lobby ? "CarMainWholeGamePlayControl" : "CarMain", "timer", 60f);
		GameObject text = make("global_text", "global_text");
		add<GUIText>(text);
		add<empty_global_text>(text);
		GUIText trap_text = add<GUIText>(make("trap_text"));

		GameObject[] buttons = new GameObject[4];
		string[] names = { "acc", "brake", "hand", "turbo" };
		// Each button uses four numbers: x, y, width and height, as fractions of the screen. For
		// example, acc is centred at 0.88 by 0.2, which is 1126.4 by 160 pixels on 1280 by 800.
		// Its HitTest rect starts at x (0.88 - 0.075) × 1280 = 1030.4 and is 192 wide.
		float[] spots = { 0.88f, 0.2f, 0.15f, 0.26f, 0.7f, 0.15f, 0.15f, 0.2f, 0.12f, 0.15f, 0.1f, 0.15f, 0.3f, 0.15f, 0.1f, 0.15f };
		Texture2D[] looks = new Texture2D[8];
		for (int i = 0; i < 4; i++) {
			buttons[i] = make(names[i], x: spots[i * 4], y: spots[i * 4 + 1]);
			buttons[i].transform.localScale = new Vector3(spots[i * 4 + 2], spots[i * 4 + 3], 1);
			// looks holds each button's normal texture, then its pressed one, in the order of
			// names.
			looks[i * 2] = texture(names[i] + "_normal");
			looks[i * 2 + 1] = texture(names[i] + "_pressed");
			add<GUITexture>(buttons[i]).texture = looks[i * 2];
			// The buttons start inactive and are also handed to the countdown and end-of-round
			// scripts as objs and objs_to_disable.
			buttons[i].active = false;
		}
		// CarMain's is_pressed hit-tests these textures against the held mouse.
		main.acc_tex = (GUITexture)buttons[0].GetComponent("GUITexture");
		main.brake_tex = (GUITexture)buttons[1].GetComponent("GUITexture");
		main.hand_tex = (GUITexture)buttons[2].GetComponent("GUITexture");
		main.turbo_tex = (GUITexture)buttons[3].GetComponent("GUITexture");
		add(buttons[0], lobby ? "game_play_effects_multi" : "game_play_effects",
			"acc_tex", main.acc_tex, "brake_tex", main.brake_tex, "hand_tex", main.hand_tex, "turbo_tex", main.turbo_tex,
			"acc_nor", looks[0], "acc_pre", looks[1], "brake_nor", looks[2], "brake_pre", looks[3],
			"hand_nor", looks[4], "hand_pre", looks[5], "turbo_normal", looks[6], "turbo_pressed", looks[7]);

		GUISkin styles = skin();
		GameObject ender = make("game_ender", "game_ender");
		Rect banner = new Rect(340, 40, 600, 150);
		// Every field named here must exist as a public field on both the single-player and the
		// multiplayer script. Otherwise GetField returns null and the build throws.
		add(ender, lobby ? "game_ended_multiplayer" : "game_ended",
			"player", player, "blur", blur, "skin", styles, "main_script", main,
			"enemies_to_kill", 1, "enemies_to_trap", 1, "objs_to_disable", buttons, "bg", texture("results_bg"),
			"home", style("home"), "homeR", new Rect(400, 620, 150, 100),
			"restart", style("restart"), "restartR", new Rect(565, 620, 150, 100),
			"next", style("next"), "nextR", new Rect(730, 620, 150, 100),
			"car_destroyedR", new Rect(700, 210, 200, 60), "car_trappedR", new Rect(700, 290, 200, 60),
			"car_hitR", new Rect(700, 370, 200, 60), "total_scoreR", new Rect(700, 450, 200, 60),
			"level_successful", texture("level_successful"), "level_successfulR", banner,
			"level_failed", texture("level_failed"), "level_failedR", banner);
		// The countdown script goes on the same object as the end-of-round script, with the same
		// buttons and skin.
		add(ender, lobby ? "MenageGameStartTimeCountDown" : "game_statrter", "objs", buttons, "skin", styles, "text_R", new Rect(440, 300, 400, 200));

		// The box spans y from -1 to 0, so its top is the plane the player starts half a unit
		// above.
		GameObject floor = make("floor", "floor", y: -0.5f);
		floor.transform.localScale = new Vector3(400, 1, 400);
		add<BoxCollider>(floor);

		add<Rigidbody>(player).mass = 1500;
		add<CarControl>(player).enabled = false;
		add<game_start>(player);
		player_died died = add<player_died>(player);
		// Prefab takes the wreck out of the scene list, so it is neither woken nor found.
		// Instantiate remaps references inside the copy, so a copy's col points at the copy's own
		// collider.
		GameObject wreck = Engine.Prefab(make("player_dead", "dead_player"));
		add<player_died_car>(wreck).col = add<BoxCollider>(wreck);
		died.player_dead_prefab = wreck;
		add<follow_player>(died.explosion = Engine.Prefab(make("wreck_fire")));
		add<straight_player>(player);
		add<ConstrainMotion>(player).yMotion = false;
		add<tyre_rotate>(make("tyres", parent: player));
		add<BoxCollider>(make("body", "body", player));
		GameObject damage_text = make("damage_text", parent: player, y: 3);
		add<TextMesh>(damage_text);
		add<deactive_text>(damage_text);
		// The .gameObject turns the added collider back into its object, so the health script
		// lands on player_body. It gets the damage text object, while the front collider below
		// gets the score TextMesh component.
		add(add<BoxCollider>(make("player_body", "player_body", player)).gameObject, lobby ? "Player_HealthShow" : "player_health", "text_mesh", damage_text);
		GameObject score_text = make("score_text", parent: player, y: 4);
		TextMesh score = add<TextMesh>(score_text);
		add(add<BoxCollider>(make("player_front", parent: player, z: -2)).gameObject, lobby ? "player_front_collider_multiplayer" : "player_front_collider", "text_mesh", score);
		GameObject fire = make("fire", parent: player);
		add<fire_effect_decsr>(fire).par_sys = add<ParticleSystem>(fire);
		// The fire starts inactive. The trap's damage script holds it as fire_obj.
		fire.active = false;

		CarCameras cameras = add<CarCameras>(player);
		GameObject fixed_cam0 = make("fixed_cam0", x: 30, y: 10);
		GameObject fixed_cam1 = make("fixed_cam1", x: -30, y: 10);
		CamSmoothLookAtFromPos look = add<CamSmoothLookAtFromPos>(fixed_cam1);
		look.pos = look.target = player.transform;
		cameras.FixedCameras = new[] { add<Camera>(fixed_cam0), add<Camera>(fixed_cam1) };
		// Starts on no fixed camera; Next shows them in turn.
		cameras.startupFixedCam = cameras.FixedCameras.Length;
		cameras.showFixedCams = true;
		cameras.MirrorLeft = add<Camera>(make("mirror_left", parent: player));
		cameras.MirrorRight = add<Camera>(make("mirror_right", parent: player));
		cameras.MirrorRear = add<Camera>(make("mirror_rear", parent: player));
		GameObject driver = make("driver_cam", parent: player, y: 1);
		add<Camera>(driver);
		add<CamFreeView>(driver);
		cameras.DriverFront = driver.transform;

		PhysicMaterial bouncy = new PhysicMaterial { name = "bouncy" };
		for (int i = 1; i <= 2; i++) {
			// Two enemies, at x -20 and x 20, three units up and 30 units behind the origin along
			// z.
			GameObject enemy = make("enemy" + i, "enemy_car", null, i == 1 ? -20 : 20, 3, -30);
			add<Rigidbody>(enemy);
			add<BoxCollider>(enemy);
			add<CarControl>(enemy);
			add<CarExternalInputRandom>(enemy);
			add<enemy_start>(enemy).mass = 1200;
			// remove_bouncy holds the same material that is set on the enemy's MainBody mesh
			// collider.
			add<remove_bouncy>(enemy).m1 = bouncy;
			add<enemy_explode>(enemy);
			GameObject body = make("MainBody", parent: make("ColliderMesh", parent: enemy));
			add<MeshCollider>(body).material = bouncy;
			add<remove_material>(body);
			GameObject front = make("enemy" + i + "_front", parent: enemy, z: -2);
			add<BoxCollider>(front);
			add<ChangeTagsOfFrontCollider>(front).parent = enemy;
		}

		GameObject powers = make("powers");
		GameObject[] power = { make("health_power", parent: powers, x: 10, y: 1), make("time_power", parent: powers, x: -10, y: 1) };
		for (int i = 0; i < 2; i++) {
			add<BoxCollider>(power[i]);
			// The flag set depends on the index: for_health on the first power-up, for_time on the
			// second.
			add(power[i], lobby ? "look_camera_multiplayer" : "look_camera", i == 0 ? "for_health" : "for_time", true);
			add<RingRotate>(power[i]);
			power[i].active = false;
		}
		active_power powering = add<active_power>(powers);
		powering.power = power;
		// At most two power-ups, with 5 as the delay setting.
		powering.max_power_up = 2;
		powering.power_delay = 5;

		GameObject trap_obj = make("trap", "trap", z: 20);
		trap trap = add<trap>(trap_obj);
		trap.gui_text = trap_text;
		add<trap_ready_to_active>(trap.ready_to_active_mesh = make("trap_ready", parent: trap_obj));
		add<trap_damage>(trap.active_mesh = make("trap_fire", parent: trap_obj)).fire_obj = fire;
		add<trigger_exit>(trap.suspended_state_mesh = make("trap_exit", parent: trap_obj));
		// The three trap states each get a box collider and all start inactive.
		foreach (GameObject mesh in new[] { trap.ready_to_active_mesh, trap.active_mesh, trap.suspended_state_mesh }) {
			add<BoxCollider>(mesh);
			mesh.active = false;
		}

		GameObject launcher = make("launcher", y: 3, z: 30);
		add<BoxCollider>(launcher);
		// Components added after Prefab still belong to the kept-out missile, since Prefab only
		// removes it from the scene list.
		GameObject missile = Engine.Prefab(make("missile"));
		add<Rigidbody>(missile);
		add<BoxCollider>(missile);
		add<MissileTrajectory>(missile).explosion = Engine.Prefab(make("blast"));
		add<MissileLauncher>(launcher).missile = missile;
		// The target sits farther along z than the launcher, at 60 against 30, and is tagged
		// enemy.
		add<BoxCollider>(make("target", "enemy", y: 1, z: 60));

		// This runs inside the build, so PassingValues is called before any script of the scene
		// has had Awake or Start.
		if (lobby) {
			PassingValuesForMultiPlayer.Once = true;
			((game_ended_multiplayer)ender.GetComponent("game_ended_multiplayer")).PassingValues();
		}
	}
}
