/*
 * xUnit tests that load a scene, step frames and simulate contacts, clicks and touches through the
 * Game and Engine helpers, then assert on positions, velocities, health, scores, texts, played
 * sounds and log lines. Each test loads a scene first, and most then call Game.Fight before
 * driving the round, while a few checks run on the scene before that call. Vectors are compared
 * through their ToString output, so two vectors count as equal when they match to that
 * formatting's two decimals rather than as exact floats. Engine.sounds and Engine.log are shared
 * records that tests clear or search to see which clips played and what was printed.
 */
using UnityEngine;
using Xunit;

public class ArenaTests {
	[Fact]
	public void ConstrainMotion_stops_only_the_locked_axis () {
		Game.Load("1");
		Rigidbody body = Game.Script<Rigidbody>("player");
		body.velocity = new Vector3(3, 4, 5);
		Game.Frames(1);
		Assert.Equal(new Vector3(3, 0, 5).ToString(), body.velocity.ToString());
		// With yMotion still false, the first frame zeroed only y: (3, 4, 5) became (3, 0, 5).
		// Setting it true must leave all three axes untouched.
		Game.Script<ConstrainMotion>("player").yMotion = true;
		body.velocity = new Vector3(3, 4, 5);
		Game.Frames(1);
		Assert.Equal(new Vector3(3, 4, 5).ToString(), body.velocity.ToString());
	}

	[Theory]
	[InlineData("1")]
	[InlineData("Lobby")]
	public void Ramming_takes_health_by_speed_once_a_second_shakes_the_camera_and_shows_red_text (string scene) {
		// Runs in both scenes to show the ramming rules do not depend on the level.
		Game.Load(scene);
		Game.Fight();
		Game.Frames(200);
		Transform camera = Game.Get("camera").transform;
		float rest = camera.position.y;
		CarMain main = Game.Script<CarMain>("carMain");
		Rigidbody enemy = Game.Script<Rigidbody>("enemy1");
		enemy.velocity = new Vector3(0, 0, 20);
		Engine.sounds.Clear();
		// An enemy front entering the player body at speed 20 is expected to cost 20 health and to
		// show "-200", so the shown damage is ten times the health lost.
		Engine.Enter(Game.Get("enemy1_front"), Game.Get("player_body"));
		Assert.Equal(80, main.health_bar);
		Assert.Equal("-200", Game.Text("damage_text"));
		Assert.Equal(Color.red, Game.Script<TextMesh>("damage_text").color);
		Assert.Equal(new[] { "s_hit" }, Engine.sounds);
		Game.Frames(1);
		Assert.True(System.Math.Abs(camera.position.y - rest) > 0.1f);
		// A second ram in the same instant leaves the bar at 80: a repeat within the cool-down
		// does not deal damage again.
		Engine.Enter(Game.Get("enemy1_front"), Game.Get("player_body"));
		Assert.Equal(80, main.health_bar);
		// After 1 + 23 frames the text is still shown, and two frames later it is hidden, so the
		// display window lies between 24 and 26 frames.
		Game.Frames(23);
		Assert.True(Game.Get("damage_text").active);
		Game.Frames(2);
		Assert.False(Game.Get("damage_text").active);
		// At speed 5 the bar again stays at 80; the assertion does not tell whether the low speed
		// or the cool-down blocks the damage.
		enemy.velocity = new Vector3(0, 0, 5);
		Engine.Enter(Game.Get("enemy1_front"), Game.Get("player_body"));
		Assert.Equal(80, main.health_bar);
		Game.Frames(30);
		// After 30 more frames the camera height must be back at its resting value to two
		// decimals, so the shake decays.
		Assert.Equal(rest, camera.position.y, 2);
		// Guards against any SendMessage call in the round that found no method to receive it.
		Assert.DoesNotContain(Engine.log, line => line.Contains("no receiver"));
	}

	[Fact]
	public void Trap_counts_down_is_suspended_and_armed_by_the_player_and_explodes_enemies_to_win () {
		Game.Load("1");
		Game.Fight();
		Engine.sounds.Clear();
		// 773 frames bring the countdown to "1", with the b_trap clip played 20 times; one more
		// frame turns it into "Trap Ready".
		Game.Frames(773);
		Assert.Equal("1", Game.Text("trap_text"));
		Assert.Equal(20, Engine.sounds.FindAll(clip => clip == "b_trap").Count);
		Assert.False(Game.Get("trap_ready").active);
		Game.Frames(1);
		Assert.Equal("Trap Ready", Game.Text("global_text"));
		Assert.Contains("t_ready", Engine.sounds);
		Engine.Enter(Game.Get("player_body"), Game.Get("trap_ready"));
		Assert.False(Game.Get("trap_ready").active);
		Assert.True(Game.Get("trap_exit").active);
		// Ten floor contacts put the player out of the intro, as the intro test shows, so the
		// player body is driving when it touches the trap.
		for (int i = 0; i < 10; i++)
			Engine.Hit(Game.Get("player"), Game.Get("floor"));
		Rigidbody body = Game.Script<Rigidbody>("player");
		body.velocity = new Vector3(0, 0, 0);
		Game.Frames(3);
		// 10000 × 0.02 / 1500 ≈ 0.133 is the speed expected after three frames from rest, checked
		// to three decimals.
		Assert.Equal(10000 * 0.02f / 1500, body.velocity.magnitude, 3);
		Engine.Exit(Game.Get("player_body"), Game.Get("trap_exit"));
		Assert.True(Game.Get("trap_fire").active);
		Assert.False(Game.Get("trap_exit").active);
		Engine.sounds.Clear();
		// Entering the fire twice still yields a single death and a single trapped count below, so
		// a duplicate contact is not counted again.
		Engine.Enter(Game.Get("enemy1"), Game.Get("trap_fire"));
		Engine.Enter(Game.Get("enemy1"), Game.Get("trap_fire"));
		Game.Frames(1);
		Assert.False(GameObject.Find("enemy1"));
		// These static counters are compared as exact values, so they must start from zero in each
		// test.
		Assert.Equal(1, CarMain.enemy_died);
		Assert.Equal(1, CarMain.enemy_trapped);
		Assert.Equal(new[] { "explode" }, Engine.sounds);
		// Setting the timer almost to zero ends the round on the next frame, and with the enemy
		// dead the result is a win.
		Game.Script<CarMain>("carMain").timer = 0.01f;
		Game.Frames(1);
		Assert.Equal("You Won", Game.Text("global_text"));
	}

	[Theory]
	[InlineData("1")]
	[InlineData("Lobby")]
	public void Hits_score_by_the_player_speed_and_push_the_enemy_back (string scene) {
		Game.Load(scene);
		Game.Fight();
		Transform player = Game.Get("player").transform;
		Rigidbody enemy = Game.Script<Rigidbody>("enemy1");
		// Starting speeds of 19.5, 25 and 2.5 along the player's heading give +200, +400 and
		// nothing, so the score rises with speed and has a floor below which a hit scores nothing.
		Game.Script<Rigidbody>("player").velocity = player.forward * 19.5f;
		Game.Frames(1);
		enemy.velocity = new Vector3(0, 0, 10);
		Engine.sounds.Clear();
		Engine.Enter(Game.Get("enemy1"), Game.Get("player_front"));
		Assert.Equal(200, CarMain.scores);
		Assert.Equal("+200", Game.Text("score_text"));
		Assert.Equal(Color.green, Game.Script<TextMesh>("score_text").color);
		Assert.Equal(new[] { "s_hit" }, Engine.sounds);
		// The enemy's forward speed drops from 10 to 8 after the hit, which is the push back.
		Assert.Equal(8, enemy.velocity.z, 3);
		Game.Script<Rigidbody>("player").velocity = player.forward * 25;
		Game.Frames(1);
		Engine.Enter(Game.Get("enemy2"), Game.Get("player_front"));
		Assert.Equal(600, CarMain.scores);
		Assert.Equal(new[] { "s_hit", "h_hit" }, Engine.sounds);
		// At 2.5 the score stays at 600: a slow hit scores nothing and plays no counted change.
		Game.Script<Rigidbody>("player").velocity = player.forward * 2.5f;
		Game.Frames(1);
		Engine.Enter(Game.Get("enemy1"), Game.Get("player_front"));
		Assert.Equal(600, CarMain.scores);
	}

	[Fact]
	public void Power_ups_come_one_at_a_time_after_the_delay_up_to_the_maximum () {
		// Power-up placement varies between loads, so the scene is reloaded up to 60 times until
		// the health power-up is active at the start.
		for (int i = 0; i < 60 && !Game.Get("health_power").active; i++)
			Game.Load("1");
		Assert.False(Game.Get("time_power").active);
		Game.Fight();
		CarMain main = Game.Script<CarMain>("carMain");
		main.health_bar = 50;
		Vector3 to_camera = (Game.Get("camera").transform.position - Game.Get("health_power").transform.position).normalized;
		Vector3 facing = Game.Get("health_power").transform.forward;
		// A dot product above 0.99 between the power-up's forward and the direction to the camera
		// means it faces the camera within about 8 degrees, since acos 0.99 ≈ 8.1°.
		Assert.True(facing.x * to_camera.x + facing.y * to_camera.y + facing.z * to_camera.z > 0.99f);
		Engine.Enter(Game.Get("body"), Game.Get("health_power"));
		// The bar was set to 50 and the pickup brings it to 100.
		Assert.Equal(100, main.health_bar);
		Assert.Equal("Energy Boost", Game.Text("global_text"));
		Assert.False(Game.Get("health_power").active);
		// The next power-up is absent after 120 frames and present after 130, which bounds the
		// delay between those counts.
		Game.Frames(120);
		Assert.False(Game.Get("time_power").active);
		Game.Frames(10);
		Assert.True(Game.Get("time_power").active);
		float timer = main.timer;
		Engine.Enter(Game.Get("body"), Game.Get("time_power"));
		Assert.Equal(timer + 20, main.timer);
		Assert.Equal("Extra Time", Game.Text("global_text"));
		// After 200 more frames neither power-up is active, so no further one appears once the
		// maximum has been reached.
		Game.Frames(200);
		Assert.False(Game.Get("health_power").active || Game.Get("time_power").active);
	}

	[Fact]
	public void Fire_drains_health_by_its_size_until_it_goes_out_and_can_be_lit_again () {
		Game.Load("1");
		Game.Fight();
		// Arms the trap directly instead of going through the countdown, so the player can light
		// the fire at once.
		Game.Script<trap>("trap").change_active_state();
		CarMain main = Game.Script<CarMain>("carMain");
		Engine.Enter(Game.Get("player_body"), Game.Get("trap_fire"));
		Assert.True(Game.Get("fire").active);
		Game.Frames(1);
		// One frame in a fire of start size 0.7 costs 0.7 / 2.5 = 0.28 health.
		Assert.Equal(100 - 0.7f / 2.5f, main.health_bar, 3);
		Game.Frames(229);
		Assert.True(Game.Get("fire").active);
		Game.Frames(2);
		Assert.False(Game.Get("fire").active);
		// Over the fire's 231 frames the total loss is only 32 to 34, far below 231 × 0.28 ≈ 64.7,
		// so the drain per frame falls well under the first frame's 0.28 as the fire burns.
		Assert.InRange(main.health_bar, 66, 68);
		Engine.Enter(Game.Get("player_body"), Game.Get("trap_fire"));
		Assert.True(Game.Get("fire").active);
		// Lighting it again restores the start size of 0.7.
		Assert.Equal(0.7f, Game.Script<ParticleSystem>("fire").startSize);
	}

	[Fact]
	public void Player_death_leaves_a_wreck_in_slow_motion_and_ends_the_round_lost () {
		Game.Load("1");
		Game.Fight();
		Game.Script<CarMain>("carMain").health_bar = 0;
		Game.Frames(1);
		Assert.False(GameObject.Find("player"));
		Transform wreck = GameObject.Find("player_dead(Clone)").transform;
		Game.Frames(1);
		// One frame after the wreck appears, time runs at under a tenth of normal speed, and 40
		// frames later it is back to 1.
		Assert.True(Time.timeScale < 0.1f);
		Assert.Equal(wreck.position.ToString(), GameObject.Find("wreck_fire(Clone)").transform.position.ToString());
		Game.Frames(40);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("You Lost", Game.Text("global_text"));
		// The results screen is not drawn when the lost text appears; it shows 130 frames later,
		// without a next-level button.
		Assert.False(Game.Drew("texture", "results_bg"));
		Game.Frames(130);
		Assert.True(Game.Drew("texture", "level_failed"));
		Assert.False(Game.Drew("button", "next"));
	}

	[Fact]
	public void Enemy_drives_only_after_landing_level_and_gets_its_collision_mesh_a_second_later () {
		Game.Load("1");
		Game.Fight();
		Transform enemy = Game.Get("enemy1").transform;
		// A tilted enemy keeps its x tilt of 30 while airborne, gets its heading set to 180 and
		// its z tilt cleared; only the floor contact below also clears x.
		enemy.eulerAngles = new Vector3(30, 0, 20);
		Game.Frames(1);
		Assert.False(Game.Script<CarControl>("enemy1").enabled);
		Assert.Equal(new Vector3(30, 180, 0).ToString(), enemy.eulerAngles.ToString());
		Engine.Hit(Game.Get("enemy1"), Game.Get("floor"));
		Assert.True(Game.Script<CarControl>("enemy1").enabled);
		Assert.True(Game.Script<CarExternalInputRandom>("enemy1").flag_reset);
		Assert.Equal(new Vector3(0, 180, 0).ToString(), enemy.eulerAngles.ToString());
		// The collision mesh is still off after 24 frames and switches on at the 25th.
		Game.Frames(24);
		Assert.False(Game.Get("ColliderMesh").active);
		Game.Frames(1);
		Assert.True(Game.Get("ColliderMesh").active);
		Assert.False(Game.Script<enemy_start>("enemy1").enabled);
		Game.Frames(1);
		Engine.Hit(Game.Get("MainBody"), Game.Get("floor"));
		// The body's physics material is cleared on this floor hit, and the print call is recorded
		// in Engine.log with its "print " prefix.
		Assert.False(Game.Script<MeshCollider>("MainBody").material);
		Assert.Contains("print here it is MainBody", Engine.log);
	}

	[Fact]
	public void Player_intro_hands_over_to_CarControl_on_the_tenth_floor_contact () {
		Game.Load("1");
		Game.Fight();
		Rigidbody body = Game.Script<Rigidbody>("player");
		float speed = body.velocity.magnitude;
		Game.Frames(1);
		// During the intro the speed grows every frame, while after hand-over the speed stays the
		// same for a frame with no input.
		Assert.True(body.velocity.magnitude > speed);
		for (int i = 0; i < 9; i++)
			Engine.Hit(Game.Get("player"), Game.Get("floor"));
		Assert.False(Game.Script<CarControl>("player").enabled);
		// Nine contacts are not enough; the tenth enables CarControl and disables game_start.
		Engine.Hit(Game.Get("player"), Game.Get("floor"));
		Assert.True(Game.Script<CarControl>("player").enabled);
		Assert.False(Game.Script<game_start>("player").enabled);
		speed = body.velocity.magnitude;
		Game.Frames(1);
		Assert.Equal(speed, body.velocity.magnitude);
	}

	[Fact]
	public void Cameras_follow_and_look_at_the_player_and_the_fixed_ones_cycle () {
		Game.Load("1");
		CarCameras cameras = Game.Script<CarCameras>("player");
		Camera[] all = { cameras.FixedCameras[0], cameras.FixedCameras[1], cameras.MirrorLeft, cameras.MirrorRight, cameras.MirrorRear };
		Assert.DoesNotContain(all, camera => camera.enabled);
		Assert.False(Game.Script<CamFreeView>("driver_cam").enabled);
		// Each Next moves to the following view: fixed camera 0, then 1, then neither (−1), then
		// wrapping back to 0.
		foreach (int shown in new[] { 0, 1, -1, 0 }) {
			cameras.Next();
			Game.Frames(1);
			Assert.True(cameras.FixedCameras[0].enabled == (shown == 0) && cameras.FixedCameras[1].enabled == (shown == 1));
		}
		Game.Fight();
		Game.Frames(200);
		Transform player = Game.Get("player").transform, follow = Game.Get("camera").transform;
		Vector3 offset = follow.position - player.position;
		// The follow camera sits 5 units above the player and 10 units away horizontally, each to
		// two decimals.
		Assert.Equal(5, offset.y, 2);
		Assert.Equal(10, new Vector3(offset.x, 0, offset.z).magnitude, 2);
		// A negative product of the z parts puts the camera behind the player along its heading.
		Assert.True(offset.z * player.forward.z < 0);
		Transform look = Game.Get("fixed_cam1").transform;
		// The fixed camera's angles must equal those of a rotation looking straight at the player.
		Assert.Equal(Quaternion.LookRotation(player.position - look.position).eulerAngles.ToString(), look.eulerAngles.ToString());
	}

	[Theory]
	[InlineData("1")]
	[InlineData("Lobby")]
	public void Touch_buttons_look_pressed_while_held_and_hide_while_paused (string scene) {
		Game.Load(scene);
		Game.Fight();
		Assert.True(Engine.Locate("acc", out Vector3 point));
		Engine.Hold(point);
		Game.Frames(1);
		Assert.True(Game.Script<CarMain>("carMain").acc_pressed);
		Assert.Equal("acc_pressed", Game.Script<GUITexture>("acc").texture.name);
		// While held, the button texture switches to its pressed image and its x scale is 0.075.
		Assert.Equal(0.075f, Game.Get("acc").transform.localScale.x);
		Engine.Release();
		Game.Frames(1);
		Assert.Equal("acc_normal", Game.Script<GUITexture>("acc").texture.name);
		// A time scale of 0 hides the touch buttons, and restoring it to 1 shows them again one
		// frame later.
		Time.timeScale = 0;
		Game.Frames(1);
		Assert.False(Game.Script<GUITexture>("acc").enabled || Game.Script<GUITexture>("hand").enabled);
		Time.timeScale = 1;
		Game.Frames(1);
		Assert.True(Game.Script<GUITexture>("brake").enabled && Game.Script<GUITexture>("turbo").enabled);
	}

	[Fact]
	public void Body_helpers_right_the_car_restore_the_bounce_retag_once_and_clear_the_text () {
		Game.Load("1");
		Game.Fight();
		for (int i = 0; i < 10; i++)
			Engine.Hit(Game.Get("player"), Game.Get("floor"));
		Transform player = Game.Get("player").transform;
		// An upside-down car (z at 180) is still flipped after 24 frames and is righted to 0 at
		// the 25th.
		player.eulerAngles = new Vector3(0, 180, 180);
		Game.Frames(24);
		Assert.Equal(180, player.eulerAngles.z, 2);
		Game.Frames(1);
		Assert.Equal(0, player.eulerAngles.z, 2);

		// Placing the enemy here clears the body's material on the next frame; 75 frames later it
		// is the "bouncy" material again.
		Game.Get("enemy1").transform.position = new Vector3(-20, 16, -30);
		Game.Frames(1);
		MeshCollider body = Game.Script<MeshCollider>("MainBody");
		Assert.False(body.material);
		Game.Frames(75);
		Assert.Equal("bouncy", body.material.name);

		Assert.Equal("enemy_front", Game.Get("enemy1_front").tag);
		// Clearing the tag is not undone on the next frame, so the retag happens only once.
		Game.Get("enemy1_front").tag = "Untagged";
		Game.Frames(1);
		Assert.Equal("Untagged", Game.Get("enemy1_front").tag);

		Vector3 tyres = Game.Get("tyres").transform.localEulerAngles;
		Game.Script<GUIText>("global_text").text = "Hello";
		// The tyres' local angles change over these frames, and the text set here survives 74
		// frames but is empty after 76.
		Game.Frames(74);
		Assert.NotEqual(tyres.ToString(), Game.Get("tyres").transform.localEulerAngles.ToString());
		Assert.Equal("Hello", Game.Text("global_text"));
		Game.Frames(2);
		Assert.Equal("", Game.Text("global_text"));
	}

	[Fact]
	public void A_click_fires_a_missile_that_speeds_up_and_destroys_an_enemy_target () {
		Game.Load("1");
		Game.Fight();
		// A click at screen point (640, 400) launches a missile that appears at (0, 1, 40) and
		// speeds up each frame.
		Engine.Click(new Vector3(640, 400, 0));
		Game.Frames(1);
		GameObject missile = GameObject.Find("missile(Clone)");
		Assert.Equal(new Vector3(0, 1, 40).ToString(), missile.transform.position.ToString());
		float speed = missile.rigidbody.velocity.magnitude;
		Game.Frames(1);
		Assert.True(missile.rigidbody.velocity.magnitude > speed);
		// Hitting the launcher does not destroy the missile, while hitting the target destroys
		// both and leaves a blast.
		Engine.Hit(missile, Game.Get("launcher"));
		Game.Frames(1);
		Assert.True(missile);
		Engine.Hit(missile, Game.Get("target"));
		Game.Frames(1);
		Assert.False(missile || GameObject.Find("target"));
		Assert.True(GameObject.Find("blast(Clone)"));
		// The blast is gone within 50 frames.
		Game.Frames(50);
		Assert.False(GameObject.Find("blast(Clone)"));
	}
}
