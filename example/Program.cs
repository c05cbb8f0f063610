using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Starts the game at "MainMenu" as Unity would, then takes commands from standard input, one a
/// line, until quit: load SCENE, wait SECONDS, key NAME, send OBJECT METHOD [INT], pref KEY INT, show.
/// </summary>
public static class Program {

	public static void Main() {
		Scenes.Register();
		Application.LoadLevel("MainMenu");
		Engine.Frame();
		for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit"; ) {
			try {
				Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
				Console.WriteLine("cannot read: " + line);
			}
		}
	}

	static void Run(string[] words) {
		switch (words.Length == 0 ? "" : words[0]) {
		case "load":
			Application.LoadLevel(words[1]);
			Engine.Frame();
			break;
		case "wait":
			Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		case "key":
			Engine.Key(Enum.Parse<KeyCode>(words[1]));
			break;
		case "send":
			GameObject target = GameObject.Find(words[1]);
			if (target == null) {
				Console.WriteLine("no object " + words[1]);
				return;
			}
			if (words.Length > 3)
				target.SendMessage(words[2], int.Parse(words[3]));
			else
				target.SendMessage(words[2]);
			Engine.Frame();
			break;
		case "pref":
			PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
			break;
		case "show":
			Console.WriteLine(Application.loadedLevelName + ", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + ", timeScale " + Time.timeScale);
			foreach (GameObject root in Engine.Roots())
				Show(root, "");
			break;
		default:
			Console.WriteLine("unknown command: " + string.Join(" ", words));
			break;
		}
	}

	static void Show(GameObject g, string indent) {
		if (!g.activeSelf)
			return;
		string line = indent + g.name;
		if (g.transform.position.magnitude > 0)
			line += " at " + g.transform.position;
		if ((g.transform.localScale - Vector3.one).magnitude > 0)
			line += " scale " + g.transform.localScale;
		foreach (Component c in g.GetComponents<Component>())
			line += c switch {
				UILabel label => " \"" + label.text + "\"",
				UISprite sprite => " sprite " + sprite.spriteName + " depth " + sprite.depth,
				UITexture texture => " texture " + (texture.enabled ? "on" : "off"),
				UISlider slider => " slider " + slider.sliderValue.ToString(CultureInfo.InvariantCulture),
				ParticleSystem particles => particles.enableEmission ? " emitting" : "",
				Collider collider => " collider " + (collider.enabled ? "on" : "off"),
				AudioSource audio => (audio.isPlaying ? " audio playing" : " audio still") + (audio.oneShots > 0 ? ", " + audio.oneShots + " shots" : ""),
				_ => ""
			};
		Console.WriteLine(line);
		foreach (Transform child in g.transform)
			Show(child.gameObject, indent + "  ");
	}
}
