using System;
using System.Linq;
using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the example host's scenes as the game does: a fresh start, frames of the host's step.
static class Play {
	public static void Start (int scene, params (string key, int value)[] prefs) {
		Engine.Reset ();
		Scenes.Register ();
		foreach (var p in prefs) {
			PlayerPrefs.SetInt (p.key, p.value);
		}
		Engine.Load (scene);
	}

	// The level scene 1 s past the objectives panel, when the Head has come back from its recoil.
	public static void Level (int level, int weapon, params (string key, int value)[] prefs) {
		LevelSelection.goToLevel = level;
		GunSelections.GunCount = weapon;
		Start (2, prefs);
		Script<Ok> ().ok ();
		Wait (1);
	}

	public static void Wait (float seconds) {
		for (int i = (int)Math.Round (seconds / Scenes.step); i > 0; i--) {
			Engine.Frame (Scenes.step);
		}
	}

	public static void Shoot (int frames = 1) {
		CF2Input.Press (0);
		Wait (frames * Scenes.step);
		CF2Input.Release (0);
		Wait (Scenes.step);
	}

	public static T Script<T> () {
		return Engine.Behaviours ().OfType<T> ().First ();
	}

	public static GameObject Obj (string name) {
		return Engine.objects.FirstOrDefault (o => string.Equals (o.name, name, StringComparison.OrdinalIgnoreCase));
	}

	public static bool Shown (string name) {
		return Obj (name).activeInHierarchy;
	}

	public static string Text (string name) {
		return Obj (name).GetComponent<Text> ().text;
	}

	public static bool Plays (string name) {
		return Obj (name).GetComponent<AudioSource> ().isPlaying;
	}
}
