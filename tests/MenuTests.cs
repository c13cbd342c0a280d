/*
 * Drives the main menu scene through the Game helpers, clicking named buttons, running frames and
 * asserting on saved prefs, active objects, drawn items and the loaded scene. Game.Load wipes
 * prefs and resets the shared statics, while a bare Engine.Load followed by Game.Frames keeps
 * them, so the two are used on purpose to test what survives a reload.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void Main_menu_saves_the_default_car_cycles_the_choice_and_leaves () {
		Game.Load("main_menu");
		// With prefs wiped, the first frame alone stores car 1 as the selected car.
		Assert.Equal(1, PlayerPrefs.GetInt("car_selected"));
		Assert.True(Game.Get("car1").active);
		Game.Click("next");
		Assert.Equal(2, main_menu.car_index);
		// Car 2 is shown as locked when no level has been cleared.
		Assert.True(Game.Drew("texture", "level_locked"));
		// The swap animation needs up to 80 frames before car2 becomes the active model.
		Game.Frames(80);
		Assert.True(Game.Get("car2").active);
		// Engine.Load keeps main_menu.car_index and the prefs, so the choice of car 2 is still
		// shown after the reload.
		Engine.Load("main_menu");
		Game.Frames(1);
		Assert.Equal(2, main_menu.car_index);
		Assert.True(Game.Get("car2").active);
		// Next on the second car wraps back to car 1, which is not locked.
		Game.Click("next");
		Assert.Equal(1, main_menu.car_index);
		Assert.False(Game.Drew("texture", "level_locked"));
		Game.Frames(80);
		Game.Click("next");
		Game.Click("play");
		// Pressing play while the locked second car is showing leaves the index at 1.
		Assert.Equal(1, main_menu.car_index);

		Game.Load("main_menu");
		Game.Click("g_plus");
		Assert.Single(Engine.urls);
		Game.Click("exit");
		// Click already ran one frame, so quit is still false 46 frames after the exit click and
		// true by frame 51.
		Game.Frames(45);
		Assert.False(Engine.quit);
		Game.Frames(5);
		Assert.True(Engine.quit);

		Game.Load("main_menu");
		Game.Click("multiplayer");
		Assert.Equal("Lobby", Engine.loaded_scene);
	}

	[Fact]
	public void Menu_cars_slide_and_lower_to_swap_while_the_tyres_spin () {
		Game.Load("main_menu");
		Transform player = Game.Get("Player").transform, podium = Game.Get("podium").transform;
		Vector3 tyres = Game.Get("tyres").transform.localEulerAngles;
		Game.Click("next");
		Game.Frames(5);
		Assert.True(player.position.x > -7);
		Assert.True(podium.position.y < 13);
		// Angles are compared through ToString, so the tyres only need to have turned in some
		// visible way.
		Assert.NotEqual(tyres.ToString(), Game.Get("tyres").transform.localEulerAngles.ToString());
		Game.Frames(80);
		// After 85 frames the slide has settled exactly on x -7 and y 13.
		Assert.Equal(-7, player.position.x);
		Assert.Equal(13, podium.position.y);
		Assert.True(Game.Get("car2").active && Game.Get("podium_car2").active);
		Assert.False(Game.Get("car1").active || Game.Get("podium_car1").active);
	}

	[Fact]
	public void Saved_music_setting_mutes_the_music_at_start_and_the_setting_button_toggles_it () {
		Game.Load("main_menu", music_muted: true);
		Assert.True(Game.Script<AudioSource>("music").mute);
		Assert.False(Game.Script<AudioSource>("camera").mute);
		// The click frame plus one more frame lets the toggle apply and save "no".
		Game.Click("setting");
		Game.Frames(1);
		Assert.False(Game.Script<AudioSource>("music").mute);
		Assert.Equal("no", PlayerPrefs.GetString("Music"));
		// The sound flag is set directly, and the next frame copies it onto the camera's source.
		GameManager.isSoundMute = true;
		Game.Frames(1);
		Assert.True(Game.Script<AudioSource>("camera").mute);
	}

	[Fact]
	public void Level_carousel_opens_on_the_first_uncleared_level_wraps_and_loads_playable_cards () {
		// Nine cleared levels make level 10 the first uncleared one, so the carousel opens there.
		Game.Load("main_menu", cleared: 9);
		Game.Frames(60);
		Game.Click("play");
		Assert.Equal("main_menu", Engine.loaded_scene);
		Assert.False(Game.Get("Player").active);
		Game.Frames(100);
		Assert.True(Game.Drew("button", "level10"));
		Assert.False(Game.Drew("button", "level9"));
		// Next from level 10 wraps to level 1, which shows the cleared badge.
		Game.Click("next");
		Game.Frames(15);
		Assert.True(Game.Drew("button", "level1"));
		Assert.True(Game.Drew("texture", "level_cleared"));
		Game.Click("prev");
		Game.Frames(15);
		Assert.True(Game.Drew("button", "level10"));
		Game.Click("back");
		Game.Frames(1);
		Assert.True(Game.Get("Player").active);
		Assert.True(Game.Drew("button", "play"));

		Game.Load("main_menu");
		Game.Click("play");
		Game.Frames(10);
		Game.Click("next");
		Game.Frames(10);
		Assert.True(Game.Drew("texture", "level_locked"));
		// Level 2 is locked with nothing cleared, so clicking it keeps the menu scene.
		Game.Click("level2");
		Game.Frames(1);
		Assert.Equal("main_menu", Engine.loaded_scene);
		Game.Click("prev");
		Game.Frames(10);
		Game.Click("level1");
		Assert.Equal("1", Engine.loaded_scene);
		Assert.Equal(1, main_menu.level_no);
	}
}
