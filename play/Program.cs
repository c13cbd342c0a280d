/*
 * Drives the game from standard input and prints what the screen shows. Main registers the scenes,
 * loads the menu and runs one frame so that it has drawn something. It then reads commands until
 * input ends or the game quits. run picks a command by its name and word count, and any error it
 * throws is printed without stopping the loop. show prints the screen after every command, then
 * empties the sound, URL and log lists, so each printout holds only what happened since the one
 * before.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. Loads "main_menu", then runs the player's commands, one a
/// line from standard input, and prints after each what the screen shows.
/// </summary>
public static class Program {
	public static void Main () {
		Scenes.Register();
		Engine.Load("main_menu");
		// Locate reads what the last frame drew, so without this frame the first click would find
		// no button.
		Engine.Frame();
		show();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			try {
				run(words);
			} catch (Exception e) {
				Console.WriteLine("error " + e.Message);
			}
			show();
		}
	}

	static void run (string[] words) {
		Vector3 point;
		// The key joins the name and the word count. For example, "click play" becomes "click/2",
		// and "click" alone becomes "click/1", which falls to the usage message.
		switch (words[0] + "/" + words.Length) {
			case "frames/2":
				// A frame that quits the game ends the run early. A count of zero or less runs no
				// frame.
				for (int i = int.Parse(words[1]); i > 0 && !Engine.quit; i--)
					Engine.Frame();
				break;
			case "click/2":
			case "hold/2":
				if (!Engine.Locate(words[1], out point))
					throw new ArgumentException(words[1] + " is not on the screen");
				if (words[0] == "click")
					Engine.Click(point);
				else
					Engine.Hold(point);
				// Click and Hold only queue the press, and this frame turns it into a mouse press
				// that the scripts and buttons see. Release runs no frame: it drops the held
				// button at once.
				Engine.Frame();
				break;
			case "release/1":
				Engine.Release();
				break;
			case "enter/3":
				Engine.Enter(find(words[1]), find(words[2]));
				break;
			case "exit/3":
				Engine.Exit(find(words[1]), find(words[2]));
				break;
			case "hit/3":
				Engine.Hit(find(words[1]), find(words[2]));
				break;
			case "speed/3":
				GameObject go = find(words[1]);
				// Sets the velocity along the object's forward axis, so a negative V sends it
				// backward.
				go.rigidbody.velocity = go.transform.forward * float.Parse(words[2]);
				break;
			default:
				throw new ArgumentException("commands: frames N, click NAME, hold NAME, release, enter A B, exit A B, hit A B, speed A V");
		}
	}

	static GameObject find (string name) {
		GameObject go = GameObject.Find(name);
		if (!go)
			throw new ArgumentException("no active object " + name);
		return go;
	}

	static void show () {
		Console.WriteLine("scene " + Engine.loaded_scene + ", time scale " + Time.timeScale.ToString("0.###"));
		foreach (Drawn d in Engine.drawn)
			Console.WriteLine(d.kind == "label" ? "label \"" + d.name + "\"" : d.kind + " " + d.name);
		foreach (GameObject go in Engine.Scene()) {
			GUIText gui_text = (GUIText)go.GetComponent("GUIText");
			TextMesh mesh = (TextMesh)go.GetComponent("TextMesh");
			// An enabled GUIText wins over a TextMesh on the same object. Objects whose text is
			// empty print nothing.
			string text = gui_text && gui_text.enabled ? gui_text.text : mesh ? mesh.text : "";
			if (text != "")
				Console.WriteLine("text " + go.name + " \"" + text + "\"");
			AudioSource source = (AudioSource)go.GetComponent("AudioSource");
			if (source && source.mute)
				Console.WriteLine("muted " + go.name);
		}
		foreach (string clip in Engine.sounds)
			Console.WriteLine("sound " + clip);
		foreach (string url in Engine.urls)
			Console.WriteLine("url " + url);
		foreach (string entry in Engine.log)
			Console.WriteLine(entry);
		if (Engine.quit)
			Console.WriteLine("quit");
		Engine.sounds.Clear();
		Engine.urls.Clear();
		Engine.log.Clear();
	}
}
