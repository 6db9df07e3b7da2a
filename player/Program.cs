using System;
using System.Globalization;
using UnityEngine;

// The engine's part: load the first scene, then play typed commands, one a line:
// click X Y, rclick X Y (screen pixels, origin bottom left), wait S (seconds), look.
public static class Program {

	public static void Main () {
		Scenes.Register();
		Host.Load("TitleScene");
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			switch (words[0]) {
			case "click": case "rclick":
				Host.Press(words[0] == "click" ? 0 : 1, Number(words[1]), Number(words[2]));
				Host.Step();
				break;
			case "wait":
				Host.Step(Math.Max(1, (int)Math.Round(Number(words[1]) / Time.deltaTime)));
				break;
			case "look":
				Host.Step();
				Look();
				break;
			default:
				Console.WriteLine("commands: click X Y, rclick X Y, wait S, look");
				break;
			}
		}
	}

	static float Number (string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static void Look () {
		Console.WriteLine("scene " + Host.scene);
		foreach (GameObject g in Host.activeObjects) {
			string state = "";
			Renderer renderer = g.GetComponent<Renderer>();
			if (renderer is SpriteRenderer sprite) state += " sprite " + (sprite.enabled ? "on " : "off ") + sprite.color;
			else if (renderer != null) state += " renderer " + (renderer.enabled ? "on " : "off ") + renderer.material.color;
			Light light = g.GetComponent<Light>();
			if (light != null) state += " light " + (light.enabled ? "on" : "off") + " range " + light.range + " angle " + light.spotAngle;
			Console.WriteLine("  " + g.name + " at " + g.transform.position + " scale " + g.transform.localScale + state);
		}
		foreach (GUI.Drawn drawn in GUI.drawn) Console.WriteLine("  drew " + drawn);
	}
}
