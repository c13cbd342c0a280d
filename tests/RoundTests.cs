/*
 * Plays rounds in scene "1" and in "Lobby", and checks the countdown, how the round ends, what is
 * saved and which result buttons appear. Each test loads a level, runs Game.Fight past the
 * countdown, then forces the end by setting the CarMain statics and setting timer to 0.01 so that
 * the next frame runs out the clock.
 */
using UnityEngine;
using Xunit;

public class RoundTests {
	[Theory]
	[InlineData("1")]
	[InlineData("Lobby")]
	public void Countdown_steps_every_36_frames_with_time_frozen_then_starts_play (string scene) {
		Game.Load(scene);
		string[] steps = { "3", "2", "1", "FIGHT" };
		for (int i = 0; i < steps.Length; i++) {
			// Load already ran one frame, so the steps appear on frames 36, 73, 110 and 147, and
			// the last Frames(1) makes 148, the same count as Load plus Fight.
			Game.Frames(i == 0 ? 35 : 36);
			Assert.True(Game.Drew("label", steps[i]));
			Assert.Equal(0, Time.timeScale);
			Assert.False(Game.Get("acc").active);
			Game.Frames(1);
		}
		Assert.Equal(1, Time.timeScale);
		Assert.True(Game.Get("acc").active && Game.Get("turbo").active);
		Assert.True(Game.Script<CarMain>("carMain").allow_game);
		// Each number plays b_trap and FIGHT plays p_picked.
		Assert.Equal(new[] { "b_trap", "b_trap", "b_trap", "p_picked" }, Engine.sounds);
		Assert.False(PassingValuesForMultiPlayer.Once);
	}

	[Fact]
	public void Time_up_with_the_targets_met_wins_saves_progress_and_offers_next () {
		Game.Load("main_menu");
		Game.Click("play");
		Game.Frames(10);
		Game.Click("level1");
		Game.Frames(1);
		Game.Fight();
		// One enemy destroyed, one trapped and a score of 600 count as the targets met.
		CarMain.enemy_died = CarMain.enemy_trapped = 1;
		CarMain.scores = 600;
		Game.Script<CarMain>("carMain").timer = 0.01f;
		Game.Frames(1);
		Assert.Equal("You Won", Game.Text("global_text"));
		// The results screen appears on the 125th frame after the time-up frame, not before.
		Game.Frames(124);
		Assert.False(Game.Drew("texture", "results_bg"));
		Game.Frames(1);
		Assert.True(Game.Drew("texture", "results_bg"));
		Assert.False(Game.Drew("label", "600"));
		Assert.False(Game.Get("acc").active);
		Game.Frames(30);
		Assert.True(Game.Drew("label", "600"));
		Assert.True(Game.Drew("texture", "level_successful"));
		// A won level one raises the saved level_cleared count to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("level_cleared"));
		Game.Click("next");
		Game.Frames(1);
		Assert.Equal("main_menu", Engine.loaded_scene);
		Assert.True(Game.Drew("button", "level1"));
		// Next returns to the menu with the level carousel open instead of the play button.
		Assert.False(Game.Drew("button", "play"));
	}

	[Fact]
	public void Time_up_with_the_targets_missed_is_lost_without_next () {
		Game.Load("1");
		Game.Fight();
		Game.Script<CarMain>("carMain").timer = 0.01f;
		Game.Frames(1);
		Assert.Equal("Time Up", Game.Text("global_text"));
		Game.Frames(130);
		Assert.True(Game.Drew("texture", "level_failed"));
		Assert.True(Game.Drew("button", "home") && Game.Drew("button", "restart"));
		Assert.False(Game.Drew("button", "next"));
		Assert.Equal(0, PlayerPrefs.GetInt("level_cleared"));
		Game.Click("restart");
		Assert.Equal("1", Engine.loaded_scene);
	}

	[Fact]
	public void Lobby_round_ends_when_no_enemy_car_is_left () {
		Game.Load("Lobby");
		Game.Fight();
		// Disabling one enemy is not enough; the round ends only when both are gone.
		Game.Get("enemy1").active = false;
		Game.Frames(1);
		Assert.False(Game.Drew("texture", "results_bg"));
		Game.Get("enemy2").active = false;
		Game.Frames(1);
		Assert.True(Game.Drew("texture", "results_bg"));
		Assert.True(Game.Drew("texture", "level_failed"));
		Assert.False(Game.Get("player").active);
		// Meeting the targets after the round has ended does not turn the loss into a win.
		CarMain.enemy_died = CarMain.enemy_trapped = 1;
		Game.Script<CarMain>("carMain").timer = 0.01f;
		Game.Frames(1);
		Assert.True(Game.Drew("texture", "level_failed"));
		Assert.False(Game.Drew("button", "next"));
	}

	[Fact]
	public void Lobby_time_up_with_the_targets_met_stays_won_once_the_cars_are_put_away () {
		Game.Load("Lobby");
		Game.Fight();
		// Here the targets are met before the clock runs out, so the Lobby round is won and offers
		// next.
		CarMain.enemy_died = CarMain.enemy_trapped = 1;
		Game.Script<CarMain>("carMain").timer = 0.01f;
		Game.Frames(130);
		Assert.True(Game.Drew("texture", "level_successful"));
		Assert.True(Game.Drew("button", "next"));
	}
}
