/*
 * Drives the game from a text script: Main hands the engine its scene builder, loads Menu, then
 * passes each standard-input line to Run, which the tests also call directly. Each command sets
 * input and runs one or more frames, and the engine clears that input at the end of every frame.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays Unity's part: loads Menu, then turns each line of standard input into frames and a player's input.
/// </summary>
public static class Program {
	public static void Main() {
		Engine.Build = Scenes.Build;
		Engine.Load("Menu");
		string line;
		while ((line = Console.ReadLine()) != null) {
			Run(line);
		}
	}

	public static void Run(string line) {
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0]) {
		case "":
			break;
		// A "wait" with a missing or unparsable number fails this guard and falls through to the
		// unknown-command branch.
		case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
			Engine.Run(seconds);
			break;
		case "click":
			GameObject target = Engine.objects.FirstOrDefault(o => o.name == argument && o.activeInHierarchy);
			if (target == null) {
				Console.WriteLine("No active object " + argument);
				break;
			}
			Camera camera = Camera.main;
			// This converts world units to pixels: with the 1280-pixel screen and an orthographic
			// size of 5, one unit is 128 pixels, so a target 2 units right of the camera is
			// clicked at x = 400 + 256 = 656.
			float pixels = Screen.height / (2 * camera.orthographicSize);
			Vector3 offset = target.transform.position - camera.transform.position;
			Input.mousePosition = new Vector3(Screen.width / 2f + offset.x * pixels, Screen.height / 2f + offset.y * pixels, 0);
			Input.mouseDown = true;
			Engine.Frame();
			break;
		case "space":
			Input.keys.Add(KeyCode.Space);
			Engine.Frame();
			break;
		case "tap":
			// A tap takes two frames, Began and then Ended, because the touch list is emptied
			// after each frame.
			Input.touches.Add(new Touch { phase = TouchPhase.Began });
			Engine.Frame();
			Input.touches.Add(new Touch { phase = TouchPhase.Ended });
			Engine.Frame();
			break;
		case "look":
			foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy)) {
				Vector3 p = o.transform.position, s = o.transform.localScale;
				GUIText text = o.GetComponent<GUIText>();
				Console.WriteLine(FormattableString.Invariant($"{o.name} ({p.x:0.##}, {p.y:0.##}) scale ({s.x:0.##}, {s.y:0.##})") + (text != null && text.enabled ? " \"" + text.text + "\"" : ""));
			}
			break;
		default:
			Console.WriteLine("Unknown command: " + line);
			break;
		}
	}
}
