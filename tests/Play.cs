using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play {
	public static StringWriter Log;

	// A clean engine, the given prefs, then the scene loaded by the host's own builders.
	public static void Load(string level, params (string key, int value)[] prefs) {
		Scenes.Register();
		Engine.Reset();
		Log = new StringWriter();
		System.Console.SetOut(Log);
		foreach (var pref in prefs)
			PlayerPrefs.SetInt(pref.key, pref.value);
		Application.LoadLevel(level);
		Engine.Frame();
		Engine.Frame();
	}

	public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public static GameController Game { get { return GameController.Instance; } }
}
