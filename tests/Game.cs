using UnityEngine;
using Xunit;

// The engine keeps its state in statics, as the game does, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the start's scenes and frame loop as a player would.</summary>
public static class Game {
	static Game () { Scenes.Register(); }

	/// <summary>A fresh start of the program on that scene, with the levels cleared so far and
	/// the music setting saved; one frame runs.</summary>
	public static void Load (string scene, int cleared = 0, bool music_muted = false) {
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("level_cleared", cleared);
		PlayerPrefs.SetString("Music", music_muted ? "yes" : "no");
		Time.timeScale = 1;
		main_menu.next_state = false;
		PassingValuesForMultiPlayer.Once = false;
		fire_effect_decsr.flag_enabled = false;
		GameManager.isMusicMute = GameManager.isSoundMute = false;
		Engine.quit = false;
		Engine.Release();
		Engine.sounds.Clear();
		Engine.urls.Clear();
		Engine.log.Clear();
		Engine.Load(scene);
		Frames(1);
	}

	public static void Frames (int n) {
		for (int i = 0; i < n; i++)
			Engine.Frame();
	}

	public static void Click (string name) {
		Assert.True(Engine.Locate(name, out Vector3 point), name + " is not on the screen");
		Engine.Click(point);
		Engine.Frame();
	}

	/// <summary>Runs the countdown of a freshly loaded arena to its end.</summary>
	public static void Fight () { Frames(147); }

	public static bool Drew (string kind, string name) {
		return Engine.drawn.Exists(d => d.kind == kind && d.name == name);
	}

	public static GameObject Get (string name) { return Engine.Named(name); }
	public static T Script<T> (string name) where T : Component { return (T)Get(name).GetComponent(typeof(T)); }
	public static string Text (string name) { return Script<TextMesh>(name) ? Script<TextMesh>(name).text : Script<GUIText>(name).text; }
}
