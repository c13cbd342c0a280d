using UnityEngine;
using Xunit;

public class ArenaTests {
	[Fact]
	public void Hits_play_their_clips_through_the_camera () {
		Game.Load("1");
		Game.Fight();
		Engine.sounds.Clear();
		Game.Script<Rigidbody>("player").velocity = new Vector3(0, 0, 25);
		Game.Frames(1);
		Engine.Enter(Game.Get("enemy1"), Game.Get("player_front"));
		Game.Script<Rigidbody>("player").velocity = new Vector3(0, 0, 15);
		Game.Frames(1);
		Engine.Enter(Game.Get("enemy2"), Game.Get("player_front"));
		Assert.Equal(new[] { "h_hit", "s_hit" }, Engine.sounds);
	}

	[Fact]
	public void ConstrainMotion_stops_only_the_locked_axis () {
		Game.Load("1");
		Rigidbody body = Game.Script<Rigidbody>("player");
		body.velocity = new Vector3(3, 4, 5);
		Game.Frames(1);
		Assert.Equal(new Vector3(3, 0, 5).ToString(), body.velocity.ToString());
		Game.Script<ConstrainMotion>("player").yMotion = true;
		body.velocity = new Vector3(3, 4, 5);
		Game.Frames(1);
		Assert.Equal(new Vector3(3, 4, 5).ToString(), body.velocity.ToString());
	}

	[Theory]
	[InlineData("1")]
	[InlineData("Lobby")]
	public void Ramming_takes_health_by_speed_once_a_second_shakes_the_camera_and_shows_red_text (string scene) {
		Game.Load(scene);
		Game.Fight();
		Game.Frames(200);
		Transform camera = Game.Get("camera").transform;
		float rest = camera.position.y;
		CarMain main = Game.Script<CarMain>("carMain");
		Rigidbody enemy = Game.Script<Rigidbody>("enemy1");
		enemy.velocity = new Vector3(0, 0, 20);
		Engine.sounds.Clear();
		Engine.Enter(Game.Get("enemy1_front"), Game.Get("player_body"));
		Assert.Equal(80, main.health_bar);
		Assert.Equal("-200", Game.Text("damage_text"));
		Assert.Equal(Color.red, Game.Script<TextMesh>("damage_text").color);
		Assert.Equal(new[] { "s_hit" }, Engine.sounds);
		Game.Frames(1);
		Assert.True(System.Math.Abs(camera.position.y - rest) > 0.1f);
		Engine.Enter(Game.Get("enemy1_front"), Game.Get("player_body"));
		Assert.Equal(80, main.health_bar);
		Game.Frames(23);
		Assert.True(Game.Get("damage_text").active);
		Game.Frames(2);
		Assert.False(Game.Get("damage_text").active);
		enemy.velocity = new Vector3(0, 0, 5);
		Engine.Enter(Game.Get("enemy1_front"), Game.Get("player_body"));
		Assert.Equal(80, main.health_bar);
		Game.Frames(30);
		Assert.Equal(rest, camera.position.y, 2);
		Assert.DoesNotContain(Engine.log, line => line.Contains("no receiver"));
	}

	[Fact]
	public void Trap_counts_down_is_suspended_and_armed_by_the_player_and_explodes_enemies_to_win () {
		Game.Load("1");
		Game.Fight();
		Engine.sounds.Clear();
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
		Engine.Exit(Game.Get("player_body"), Game.Get("trap_exit"));
		Assert.True(Game.Get("trap_fire").active);
		Assert.False(Game.Get("trap_exit").active);
		Engine.sounds.Clear();
		Engine.Enter(Game.Get("enemy1"), Game.Get("trap_fire"));
		Engine.Enter(Game.Get("enemy1"), Game.Get("trap_fire"));
		Game.Frames(1);
		Assert.False(GameObject.Find("enemy1"));
		Assert.Equal(1, CarMain.enemy_died);
		Assert.Equal(1, CarMain.enemy_trapped);
		Assert.Equal(new[] { "explode" }, Engine.sounds);
		Game.Script<CarMain>("carMain").timer = 0.01f;
		Game.Frames(1);
		Assert.Equal("You Won", Game.Text("global_text"));
	}
}
