// The host's part: builds scenes 0, 1 and 2 ("GamePlay") from code with the scripts of src/, as the
// game's scene files would. Art is blank; every reference a script leaves unnamed here is a blank
// placeholder object named after its field (see Fill).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	public const float step = 1 / 64f;
	// Placeholders that the scenes hold hidden until a script shows them.
	static readonly string[] hidden = { "ClearLevelMenu", "ExitPenal", "loading2", "penalActive", "drone0", "drone1", "drone2" };

	public static void Register () {
		Engine.scenes = new Action[] { Splash, Menus, GamePlay };
		Engine.sceneNames = new string[] { "Splash", "Menus", "GamePlay" };
	}

	static void Splash () {
		new GameObject ("Scripts").AddComponent<AdInitialization> ();
	}

	static void Menus () {
		GameObject scripts = new GameObject ("Scripts");
		foreach (Type t in new[] { typeof (MenuController), typeof (GameFile), typeof (GunSelections), typeof (LevelSelection),
			typeof (LockingUnlocking), typeof (Sound), typeof (UnityAdsRewardedButton) }) {
			scripts.AddComponent (t);
		}
		// The stats preview, the chapter arrows and the music switch have objects of their own.
		GunSelection preview = scripts.AddComponent<GunSelection> ();
		preview.guns = Enumerable.Range (0, 5).Select (i => new GameObject ("model" + i)).ToArray ();
		preview.cashText = Label ("statsCashText", "");
		ShopBuying stats = scripts.AddComponent<ShopBuying> ();
		stats.unlockButton = new GameObject ("statsUnlockButton");
		stats.SelectButton = new GameObject ("statsSelectButton");
		LevelSelecion chapters = scripts.AddComponent<LevelSelecion> ();
		chapters.nextBtn = new GameObject ("chapterNextBtn");
		chapters.previousBtn = new GameObject ("chapterPreviousBtn");
		Sound1 music = scripts.AddComponent<Sound1> ();
		music.SoundOn = new GameObject ("MusicOn");
		music.SoundOff = new GameObject ("MusicOff");
		foreach (string tag in new[] { "Sound", "Sound1", "Sound2", "Sound3", "Sound4" }) {
			new GameObject (tag) { tag = tag }.AddComponent<AudioSource> ();
		}
		new GameObject ("nextBtn").AddComponent<Button> ();
		new GameObject ("PreviousBtn").AddComponent<Button> ();
		for (int i = 0; i < 20; i++) {
			Label ("StarsText" + i, "");
			Label ("hightScoreText" + i, "");
		}
		Fill ();
	}

	static void GamePlay () {
		GameObject scripts = new GameObject ("Scripts");
		foreach (Type t in new[] { typeof (Ok), typeof (GameController), typeof (ClearLevel), typeof (Counter), typeof (BottleSound) }) {
			scripts.AddComponent (t);
		}
		// GameController and Ok show and hide the one objectives panel.
		scripts.GetComponent<GameController> ().Objectivemenu = new GameObject ("objectMenu");
		scripts.AddComponent<BulletControl> ().bulletCounter = 10;
		scripts.AddComponent<TimerOnScreen> ().lessTime = Enumerable.Range (0, 20).Select (i => 60f + 10 * i).ToArray ();
		GameObject player = new GameObject ("player");
		GameObject head = new GameObject ("Head") { tag = "MainCamera" };
		head.AddComponent<Camera> ();
		head.transform.parent = player.transform;
		scripts.AddComponent<LevelActive> ().PlayerWeapons = Weapons (head);

		// Level i puts the player at PlayerPos i; the levels that LevelActive turns face the
		// PlayerRotation it names, and their targets stand in front of that.
		int[] turn = { 0, 1, 2, 3, 4, 5, -1, -1, -1, -1, -1, 6, 7, -1, 2, 9, 10, 11, 7, -1 };
		for (int i = 0; i < 12; i++) {
			new GameObject ("PlayerRotation" + i).transform.rotation = Quaternion.Euler (0, 15 * i, 0);
		}
		for (int i = 0; i < 20; i++) {
			GameObject level = new GameObject ("Levels" + i) { activeSelf = false };
			Label ("LevelsObjectives" + i, "Level " + (i + 1) + ": shoot the " + (i == 0 ? 4 : 3) + " bottles").gameObject.activeSelf = false;
			Vector3 at = new Vector3 (100 * i, 0, 0);
			new GameObject ("PlayerPos" + i).transform.position = at;
			Quaternion facing = turn[i] < 0 ? Quaternion.identity : Quaternion.Euler (0, 15 * turn[i], 0);
			for (int n = 0; n < 3; n++) {
				Target (level, "bottle" + n, at + facing * new Vector3 (-0.5f, 0, 10 + 4 * n)).AddComponent<Health> ();
			}
			if (i == 0) {
				Target (level, "arcade bottle", at + new Vector3 (-0.5f, 0, 30)).AddComponent<HealthArcade> ();
			}
		}

		// Props: a cart that shuttles between the "left" and "right" triggers, far below the targets.
		GameObject cart = new GameObject ("cart");
		cart.AddComponent<Collider> ();
		cart.AddComponent<moveCart> ().speed = 2;
		for (int i = 0; i < 2; i++) {
			GameObject wheel = new GameObject ("wheel" + i);
			wheel.transform.parent = cart.transform;
			wheel.AddComponent<WheelMOve> ().x = 320;
		}
		cart.transform.position = new Vector3 (0, -50, 0);
		foreach (string side in new[] { "left", "right" }) {
			GameObject trigger = new GameObject (side) { tag = side };
			trigger.transform.position = new Vector3 (side == "left" ? -5 : 5, -50, 0);
			trigger.AddComponent<Collider> ();
		}
		new GameObject ("big").AddComponent<big> ();
		new GameObject ("autofalse").AddComponent<autofalse> ();
		new GameObject ("Sound").AddComponent<AudioSource> ();
		Fill ();
	}

	// The five weapons under the Head, as LevelActive indexes them by GunSelections.GunCount.
	static GameObject[] Weapons (GameObject head) {
		GameObject flash = Engine.Prefab ("MuzzleFlash");
		GameObject bullet = Engine.Prefab ("Bullet");
		bullet.AddComponent<GenericBullet> ();
		GameObject missile = Round ("Missile");
		missile.AddComponent<MissileGuidance> ();
		GameObject[] rounds = { bullet, bullet, bullet, Round ("Grenade"), missile };
		Weapon.WeaponType[] kinds = { Weapon.WeaponType.Pistol, Weapon.WeaponType.Rifle, Weapon.WeaponType.Shotgun,
			Weapon.WeaponType.GrenadeLauncher, Weapon.WeaponType.MissileLauncher };
		GameObject[] weapons = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			weapons[i] = new GameObject (kinds[i].ToString ()) { activeSelf = false };
			weapons[i].transform.parent = head.transform;
			GameObject slide = new GameObject ("slide");
			slide.transform.parent = weapons[i].transform;
			Weapon w = weapons[i].AddComponent<Weapon> ();
			w.weaponType = kinds[i];
			w.ammoType = i < 3 ? Weapon.AmmoType.Raycast : Weapon.AmmoType.Projectile;
			w.BulletPrefab = rounds[i];
			w.BulletSpawnPoint = weapons[i];
			w.MuzzleFlashPrefab = flash;
			w.MovableModel = slide;
			w.zoomable = true;
			w.lockTarget = i == 4;
			w.enemyTags = new string[] { "Finish" };
			w.ShootingSounds = new AudioClip[] { new AudioClip { name = "shot" } };
		}
		return weapons;
	}

	static GameObject Round (string name) {
		GameObject round = Engine.Prefab (name);
		round.AddComponent<Rigidbody> ();
		round.AddComponent<Collider> ().radius = 0.2f;
		round.AddComponent<Explosive> ();
		return round;
	}

	static GameObject Target (GameObject level, string name, Vector3 at) {
		GameObject target = new GameObject (name) { tag = "Finish" };
		target.transform.parent = level.transform;
		target.transform.position = at;
		target.AddComponent<Collider> ().radius = 1;
		target.AddComponent<Rigidbody> ();
		return target;
	}

	static Text Label (string name, string text) {
		Text label = new GameObject (name).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	// Gives every reference field that a script leaves empty the scene's object of that name,
	// whatever its case, or a blank placeholder; Weapon's target is a lock taken in play.
	static void Fill () {
		foreach (MonoBehaviour b in Engine.objects.SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToArray ()) {
			foreach (FieldInfo f in b.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				if (f.GetValue (b) == null && f.Name != "target") {
					f.SetValue (b, Make (f.FieldType, f.Name));
				}
			}
		}
	}

	static object Make (Type type, string name) {
		if (type.IsArray) {
			Array items = Array.CreateInstance (type.GetElementType (), Length (name));
			for (int i = 0; i < items.Length; i++) {
				items.SetValue (Make (type.GetElementType (), name + i), i);
			}
			return items;
		}
		if (type == typeof (Texture2D)) {
			return new Texture2D (64, 64) { name = name };
		}
		GameObject o = Engine.objects.FirstOrDefault (g => string.Equals (g.name, name, StringComparison.OrdinalIgnoreCase))
			?? new GameObject (name) { activeSelf = !hidden.Contains (name) };
		return type == typeof (GameObject) ? (object)o : o.GetComponent (type) ?? o.AddComponent (type);
	}

	// How far the scripts index each array.
	static int Length (string name) {
		switch (name) {
		case "Enemy":
			return 0;
		case "Menus":
		case "drone":
			return 3;
		case "unLocklevel":
		case "chapterNumber":
		case "PricesPAnel":
			return 4;
		case "PlayerRotation":
			return 12;
		case "Levels":
		case "LevelsObjectives":
		case "PlayerPos":
		case "locks":
		case "StarsText":
		case "hightScoreText":
			return 20;
		default:
			return 5;
		}
	}
}
