/*
 * Checks the game's rules by driving its scripts through the Play helpers. Start and Level load a
 * scene with preset prefs, Script<T> fetches a component, and Wait advances time. Assertions then
 * read PlayerPrefs, Engine's log, objects and drawn marks. Static fields such as
 * GunSelections.GunCount are set before a scene is loaded.
 */
using System.Linq;
using ControlFreak2;
using UnityEngine;
using Xunit;
using static Play;

// The rules that the jobs rest on, related cases together.
public class RuleTests {
	[Fact]
	public void ShopSellsEachWeaponAtItsPriceAndNotOneCashShort () {
		// Indexed by gun number. Index 0 is never read because the loop runs over guns 1 to 4.
		int[] prices = { 0, 2000, 5000, 7000, 10000 };
		for (int gun = 1; gun < 5; gun++) {
			GunSelections.GunCount = gun;
			// Gun 2, for example, starts with 4999 cash. The purchase is refused, so gun2 stays 0,
			// cash stays 4999 and notbuyingpanel shows.
			Start (1, ("Cash", prices[gun] - 1));
			Script<GunSelections> ().ButtonPressed ("purchase");
			Assert.True (PlayerPrefs.GetInt ("gun" + gun) == 0 && PlayerPrefs.GetInt ("Cash") == prices[gun] - 1 && Shown ("notbuyingpanel"));
			// Cash is raised in prefs without reloading the scene. Buying then sets gun2 to 2 and
			// leaves cash at 0.
			PlayerPrefs.SetInt ("Cash", prices[gun]);
			Script<GunSelections> ().ButtonPressed ("purchase");
			Assert.True (PlayerPrefs.GetInt ("gun" + gun) == gun && PlayerPrefs.GetInt ("Cash") == 0);
		}
	}

	[Fact]
	public void CountersAreClampedToTheirRanges () {
		GunSelections.GunCount = 4;
		LevelSelecion.chapterCount = 3;
		Start (1);
		Script<GunSelections> ().ButtonPressed ("next");
		Script<GunSelection> ().Buttoncontr ("back");
		Script<LevelSelecion> ().next ();
		Wait (Scenes.step);
		// Pressing forward at the top values of 4 and 3, or back at counter 0, changes nothing.
		Assert.Equal ((4, 0, 3), (GunSelections.GunCount, GunSelection.counter, LevelSelecion.chapterCount));
		// Six presses overshoot every range, so the opposite bounds are checked.
		for (int i = 0; i < 6; i++) {
			Script<GunSelections> ().ButtonPressed ("Back");
			Script<GunSelection> ().Buttoncontr ("next");
			Script<LevelSelecion> ().previous ();
		}
		Wait (Scenes.step);
		Assert.Equal ((0, 4, 0), (GunSelections.GunCount, GunSelection.counter, LevelSelecion.chapterCount));
	}

	[Fact]
	public void LeavingOrClearingLevelIndexNSavesKeyLevelNPlus1 () {
		// Index n saves key level(n+1) with value n+1, so index 0 saves level1 = 1.
		for (int level = 0; level < 20; level++) {
			string key = "level" + (level + 1);
			LevelSelection.goToLevel = level;
			Start (2);
			Script<GameController> ().OnButtonClick ("next");
			// Comparing the whole key set proves that no other key was written.
			Assert.Equal (new[] { key }, Engine.prefs.Keys);
			Assert.Equal (level + 1, PlayerPrefs.GetInt (key));
			// Indexes 10 and 19 skip the clear path. Index 10's clear is covered by the next test.
			if (level != 10 && level != 19) {
				Start (2);
				foreach (GameObject target in GameObject.FindGameObjectsWithTag ("Finish")) {
					Object.Destroy (target);
				}
				// Destroying every Finish-tagged object and waiting two steps clears the level.
				Wait (2 * Scenes.step);
				Assert.Equal (new[] { key }, Engine.prefs.Keys);
				Assert.Equal (level + 1, PlayerPrefs.GetInt (key));
			}
		}
	}

	[Fact]
	public void LevelIndex10ClearsWhenHealthCounterReachesZeroAndSavesNoKey () {
		Level (10, 2);
		Assert.Equal (3, Health.counter);
		// Three shots, one second apart, take Health.counter from 3 to 0.
		for (int i = 0; i < 3; i++) {
			Shoot ();
			Wait (1);
		}
		Assert.Equal (0, Health.counter);
		Wait (2.2f);
		Assert.True (Shown ("ClearLevelMenu"));
		// The clear menu shows, yet level11 stays unset.
		Assert.Equal (0, PlayerPrefs.GetInt ("level11"));
		// Reloading the scene restores the counter to 3.
		Engine.Load (2);
		Assert.Equal (3, Health.counter);
	}

	[Theory]
	[InlineData (0, 2)]
	[InlineData (1, 0)]
	public void InterstitialsShowOnlyWhileAdsAreOn (int unlocked, int interstitials) {
		Start (0);
		Wait (6);
		PlayerPrefs.SetInt ("ADSUNLOCK", unlocked);
		Script<MenuController> ().OnClickButton ("dontMissShoot");
		Script<LevelSelecion> ().playGameLevel (2);
		// ADSUNLOCK 0 gives two interstitials, while 1 gives none.
		Assert.Equal (interstitials, Engine.log.Count (l => l == "Admob.showInterstitial"));
		Assert.True (MenuController.isDontMissShootModeActive && Shown ("loading2") && Shown ("loading"));
	}

	[Fact]
	public void SoundOffKeepsEverySoundSilent () {
		GunSelections.GunCount = 0;
		Start (1, ("Sound", 0));
		// The volume is already 0 when the scene loads.
		Assert.Equal (0, Obj ("GameSound").GetComponent<AudioSource> ().volume);
		Script<GameFile> ().OnClickButton ("Start");
		Script<GunSelections> ().ButtonPressed ("next");
		Script<GameFile> ().gunReloadSound ();
		Assert.False (Plays ("Bg") || Plays ("BtnClickSound") || Plays ("Sound1") || Plays ("gunReadySound1"));
		Level (0, 0, ("Sound", 0));
		Shoot ();
		Script<GameController> ().OnButtonClick ("resume");
		Assert.False (Plays ("Sound") || Plays ("Bg") || Plays ("Pistol") || Plays ("gunReadySound0"));
	}

	[Fact]
	public void ShotgunFiresTenPelletsAndRifleFiresWhileHeld () {
		Level (0, 2);
		// Arcade mode stays on for one shot only. That shot spawns ten bullets and gives hitBottle
		// 10 and bulletCounter 9.
		MenuController.isArcadeModeActive = true;
		Weapon.hitBottle = Weapon.bulletCounter = 0;
		Shoot ();
		MenuController.isArcadeModeActive = false;
		Assert.Equal ((10, 9), (Weapon.hitBottle, Weapon.bulletCounter));
		Assert.Equal (10, Engine.objects.Count (o => o.name == "Bullet(Clone)"));
		Level (0, 1);
		Weapon.ShootedBullet = 0;
		// Holding fire for 32 frames must fire more than five times, with one muzzle flash per
		// counted bullet.
		Shoot (32);
		Assert.True (Engine.objects.Count (o => o.name == "MuzzleFlash(Clone)") > 5);
		Assert.Equal (Engine.objects.Count (o => o.name == "MuzzleFlash(Clone)"), Weapon.ShootedBullet);
	}

	[Fact]
	public void RoundsHarmWhatTheyMeetAndMissilesHomeOnTheLock () {
		Level (0, 3);
		Shoot ();
		Wait (0.5f);
		Assert.Equal (3, GameObject.FindGameObjectsWithTag ("Finish").Length);
		Level (0, 4);
		GameObject locked = Script<Weapon> ().target;
		Assert.Equal ("bottle0", locked.name);
		Shoot ();
		// The locked bottle moves 3 units after launch but is still destroyed.
		locked.transform.position += new Vector3 (3, 0, 0);
		Wait (0.5f);
		Assert.False (locked);
		Assert.Equal (3, GameObject.FindGameObjectsWithTag ("Finish").Length);
	}

	[Fact]
	public void RightButtonZoomsAndDropsTheLockThatTheMarkShows () {
		Level (0, 4);
		Assert.Contains (Engine.drawn, d => d.StartsWith ("lockedTexture"));
		// Holding the right button zooms to 40 and drops the lock. Releasing it restores 60 and a
		// target.
		CF2Input.Press (1);
		Wait (Scenes.step);
		Assert.True (Camera.main.fieldOfView == 40 && !Script<Weapon> ().target);
		CF2Input.Release (1);
		Wait (Scenes.step);
		Assert.True (Camera.main.fieldOfView == 60 && Script<Weapon> ().target);
		Script<Weapon> ().target.transform.position += new Vector3 (2, 0, 0);
		Wait (Scenes.step);
		Assert.True (Script<Weapon> ().target && Engine.drawn.Exists (d => d.StartsWith ("lockedTexture")));
	}
}
