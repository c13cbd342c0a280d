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
}
