/*
 * Checks one job per test: each starts a scene through the Play helpers with given PlayerPrefs
 * values, calls the scripts' button methods directly as the host's commands do, and steps time
 * with Wait so that invokes, coroutines and asked-for scene loads run. Results are read back from
 * the saved prefs, Engine.log, Application.loadedLevel and which objects are active or playing.
 * Static fields of game scripts such as GunSelections.GunCount keep their values from one test to
 * the next, so tests that rely on them set them before starting. After a direct call, Engine.Flush
 * stands in for a frame's end, applying destruction and a pending load.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static Play;

// One test a job of ../shared/jobs.md, through the scenes as the example host joins them.
public class JobTests {
	[Theory]
	[InlineData (0, 10)]
	[InlineData (1, 0)]
	public void SplashStartsAdsUnlessUnlockedThenLoadsMenus (int unlocked, int adCalls) {
		Start (0, ("ADSUNLOCK", unlocked));
		// Engine.log takes every printed line, so ten lines appear with the ads locked and none
		// once ADSUNLOCK is 1.
		Assert.Equal (adCalls, Engine.log.Count);
		// The two waits bracket the menu load between 5.9 and 6.1 seconds; LoadLevel only sets
		// Engine.next, and the load happens at the end of the frame that asked.
		Wait (5.9f);
		Assert.Equal (0, Application.loadedLevel);
		Wait (0.2f);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void SoundAndMusicSwitchesSaveFlagSwapButtonsAndSetVolume () {
		Start (1);
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
		Script<Sound> ().bgSoundControl (0);
		Script<Sound1> ().bgSound (0);
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound") + PlayerPrefs.GetInt ("Music"));
		Assert.False (Shown ("SoundOn") || Shown ("MusicOn"));
		Assert.True (Shown ("SoundOff") && Shown ("MusicOff"));
		Assert.Equal (0, Obj ("GameSound").GetComponent<AudioSource> ().volume + Obj ("GameMusic").GetComponent<AudioSource> ().volume);
	}

	[Fact]
	public void MenuButtonsMoveCameraAndStartArcadeMode () {
		Start (1, ("ArcadeHighScore", 77));
		Assert.Equal ("77", Text ("ArcadeModeHighScore"));
		MenuController menu = Script<MenuController> ();
		menu.OnClickButton ("setting");
		Animator camera = Obj ("anim").GetComponent<Animator> ();
		Assert.Equal ("StartToSetting", camera.state);
		Assert.False (camera.bools["BackToStart"]);
		menu.OnClickButton ("quite");
		Assert.True (Shown ("ExitPenal"));
		menu.OnClickButton ("no");
		Assert.False (Shown ("ExitPenal"));
		menu.OnClickButton ("rateUS");
		// OpenURL logs "OpenURL " plus the URL, so this line shows the rate button passes an empty
		// one.
		Assert.Equal ("OpenURL ", Engine.log.Last ());
		menu.OnClickButton ("goToArcadeMode");
		Assert.True (MenuController.isArcadeModeActive && Shown ("loading2"));
		// As on the splash, the two waits put the load to scene 2 between 1.4 and 1.6 seconds.
		Wait (1.4f);
		Assert.Equal (1, Application.loadedLevel);
		Wait (0.2f);
		Assert.Equal (2, Application.loadedLevel);
		menu.OnClickButton ("yes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void RemoveAdsStaysUnpaidUntilTheStorePays () {
		Start (1);
		Script<MenuController> ().RemoveAds ();
		Assert.Equal (0, PlayerPrefs.GetInt ("ADSUNLOCK"));
		InAppPurchaseHandler.Instance.paid = true;
		Script<MenuController> ().RemoveAds ();
		Assert.Equal (1, PlayerPrefs.GetInt ("ADSUNLOCK"));
		Engine.log.Clear ();
		// With ADSUNLOCK now saved as 1, the splash logs nothing, as in the first test's unlocked
		// case.
		Engine.Load (0);
		Assert.Empty (Engine.log);
		Engine.Load (1);
		Assert.False (Shown ("RemoveAdd"));
	}

	[Fact]
	public void MenuPanelsSwitchAndReadySoundFollowsWeapon () {
		Start (1);
		GameFile menu = Script<GameFile> ();
		menu.OnClickButton ("Start");
		Assert.True (!Shown ("menu") && Shown ("gunSelection") && Plays ("Bg"));
		Obj ("reload3").GetComponent<AudioSource> ().Play ();
		menu.OnClickButton ("selected");
		Assert.True (!Plays ("reload3") && !Shown ("gunSelection") && Shown ("LevelSelecion"));
		menu.OnClickButton ("more");
		Assert.StartsWith ("OpenURL https://", Engine.log.Last ());
		GunSelections.GunCount = 2;
		menu.gunReloadSound ();
		Assert.True (Plays ("gunReadySound2") && !Plays ("gunReadySound0"));
	}

	[Fact]
	public void ShopBrowsesAndBuysAtItsPrice () {
		// Set before the scene starts, since another test may have left a different weapon chosen.
		GunSelections.GunCount = 0;
		Start (1, ("Cash", 6500), ("Sound", 1));
		GunSelections shop = Script<GunSelections> ();
		shop.ButtonPressed ("next");
		shop.ButtonPressed ("next");
		// One frame lets Update show the gun the two presses reached.
		Wait (Scenes.step);
		Assert.True (Plays ("Sound2") && !Plays ("Sound1") && Shown ("guns2") && !Shown ("guns0") && Shown ("unlockButton"));
		shop.ButtonPressed ("unlock");
		Assert.True (Shown ("buyingpanle") && Shown ("unlockText2") && !Shown ("unlockText1"));
		shop.ButtonPressed ("purchase");
		Assert.Equal (2, PlayerPrefs.GetInt ("gun2"));
		// 6500 less the 1500 left means gun 2 cost 5000, and the purchase saves its key as 2.
		Assert.Equal (1500, PlayerPrefs.GetInt ("Cash"));
		Wait (Scenes.step);
		Assert.True (Shown ("SelectButton") && !Shown ("unlockButton") && !Shown ("buyingpanle"));
		Assert.Equal ("1500", Text ("cashText1"));
	}

	[Fact]
	public void StatsPreviewFollowsCounterWithSlidersAndPricePanel () {
		Start (1, ("score", 321), ("Cash", 50));
		Wait (Scenes.step);
		Assert.Equal ("321", Script<GunSelection> ().cashText.text);
		Script<GunSelection> ().Buttoncontr ("next");
		Script<GunSelection> ().Buttoncontr ("next");
		Wait (Scenes.step);
		Assert.Equal (60, Obj ("sl1").GetComponent<UnityEngine.UI.Slider> ().value);
		Assert.True (Shown ("model2") && !Shown ("model0") && Shown ("PricesPAnel1") && Shown ("statsUnlockButton"));
		Script<ShopBuying> ().ButtonPressed ("unlock");
		Assert.True (Shown ("UnlockPanel"));
		Script<ShopBuying> ().ButtonPressed ("cancil");
		Assert.False (Shown ("UnlockPanel"));
	}

	[Fact]
	public void LevelNumberLoadsThatLevelAndNextComesBackToLevels () {
		GameController.isnext = false;
		Start (1);
		Script<LevelSelection> ().OnClickButton ("7");
		// The button's label counts from one and goToLevel from zero, so "7" chooses 6.
		Assert.True (LevelSelection.goToLevel == 6 && Shown ("LoadingObject"));
		Wait (3.9f);
		Assert.Equal (1, Application.loadedLevel);
		Wait (0.2f);
		Assert.True (Application.loadedLevel == 2 && Shown ("Levels6"));
		Script<GameController> ().OnButtonClick ("next");
		// Flush runs the load at once, and Load starts the new scene's scripts before it returns,
		// so the asserts see the menu already set up.
		Engine.Flush ();
		Assert.True (Application.loadedLevel == 1 && Shown ("Menus2") && !Shown ("Menus0"));
	}

	[Fact]
	public void ChapterScreenShowsScoresAndPlaysTheChosenLevel () {
		LevelSelecion.chapterCount = 0;
		// The keys count from one and the texts from zero: Stars2 fills StarsText1, and
		// eachLevelsHighScore1 fills hightScoreText0.
		Start (1, ("Stars2", 3), ("eachLevelsHighScore1", 900));
		Assert.Equal ("3", Text ("StarsText1"));
		Assert.Equal ("900", Text ("hightScoreText0"));
		Script<LevelSelecion> ().next ();
		Wait (Scenes.step);
		Assert.True (!Shown ("locks0") && Shown ("locks1"));
		Assert.True (Shown ("unLocklevel1") && !Shown ("unLocklevel0") && Shown ("chapterNumber1") && Shown ("chapterPreviousBtn"));
		Script<LevelSelecion> ().playGameLevel (5);
		Assert.True (Shown ("loading"));
		Wait (1.6f);
		// playGameLevel counts from one, so 5 shows Levels4.
		Assert.True (Application.loadedLevel == 2 && Shown ("Levels4") && Shown ("LevelsObjectives4") && !Shown ("Levels0"));
		Assert.Equal (100, TimerOnScreen.timer);
	}

	[Fact]
	public void EarnedLevelsLoseTheirLocks () {
		// level5 saved as 5 lifts locks4, while level6 saved as 1 leaves locks5 shown.
		Start (1, ("level5", 5), ("level6", 1));
		Wait (Scenes.step);
		Assert.True (!Shown ("locks4") && Shown ("locks5"));
	}

	[Fact]
	public void LevelPlacesAndTurnsPlayerWithChosenWeaponAndDrone () {
		LevelSelection.goToLevel = 5;
		GunSelections.GunCount = 1;
		Start (2);
		Wait (Scenes.step);
		Transform player = Obj ("player").transform;
		Assert.Equal (500, player.position.x);
		Assert.Equal (Obj ("PlayerRotation5").transform.rotation, player.rotation);
		Assert.True (Shown ("Levels5") && Shown ("LevelsObjectives5") && !Shown ("Levels0"));
		Assert.True (Obj ("Rifle").activeSelf && !Obj ("Pistol").activeSelf);
		Assert.True (Obj ("drone0").activeSelf && !Obj ("drone1").activeSelf);
	}

	[Fact]
	public void ObjectivesPanelHoldsTheLevelUntilOk () {
		LevelSelection.goToLevel = 0;
		GunSelections.GunCount = 3;
		Start (2);
		Assert.True (Time.timeScale == 0 && Shown ("objectMenu") && !Shown ("player"));
		Script<Ok> ().ok ();
		Assert.True (Time.timeScale == 1 && !Script<GameController> ().Objectivemenu.activeSelf && Shown ("player") && Shown ("trackPad") && Shown ("FireButton"));
		// Invoke runs on scaled time, so once ok restores timeScale to 1, the ready sound starts
		// between 0.15 and 0.25 seconds later.
		Wait (0.15f);
		Assert.False (Plays ("gunReadySound3"));
		Wait (0.1f);
		Assert.True (Plays ("gunReadySound3"));
	}

	[Fact]
	public void LevelButtonsPauseResumeAddTimeAndLoadTheirScenes () {
		Level (3, 0);
		GameController game = Script<GameController> ();
		game.OnButtonClick ("pasue");
		Assert.True (Time.timeScale == 0 && Shown ("pauseMenu") && !Shown ("gamePlay") && !Shown ("player"));
		game.OnButtonClick ("resume");
		Assert.True (Time.timeScale == 1 && !Shown ("pauseMenu") && Shown ("gamePlay") && Shown ("player"));
		float left = TimerOnScreen.timer;
		game.OnButtonClick ("watchVideo");
		Assert.Equal (left + 40, TimerOnScreen.timer);
		// Each button is pressed in a freshly loaded level, and Flush performs the load it asked
		// for.
		foreach (var (button, scene) in new[] { ("restart", 2), ("home", 0), ("reply", 2), ("next", 1) }) {
			Engine.Load (2);
			Script<GameController> ().OnButtonClick (button);
			Engine.Flush ();
			Assert.Equal (scene, Application.loadedLevel);
		}
		Assert.Equal (4, PlayerPrefs.GetInt ("level4"));
	}

	[Fact]
	public void TimerCountsDownInMinutesAndSecondsThenFails () {
		Level (6, 0);
		// 01:59 is one minute and 59 seconds; the waits put the failure between 119 and 119.5
		// seconds.
		Assert.Equal ("01:59", Text ("TimerText"));
		Wait (119);
		Assert.True (!Shown ("gamePlay") && !Shown ("LevelFailed"));
		Wait (0.5f);
		Assert.True (Shown ("LevelFailed"));
	}

	[Fact]
	public void PistolShotRemovesTheNearestTargetWithBulletFlashAndSound () {
		Level (0, 0, ("Sound", 1));
		Shoot ();
		// The shot removes bottle0, the nearest, and the other three targets stay in their order.
		Assert.Equal (new[] { "bottle1", "bottle2", "arcade bottle" }, GameObject.FindGameObjectsWithTag ("Finish").Select (t => t.name));
		Assert.Equal ("bottle0", Engine.objects.Find (o => o.name == "Bullet(Clone)").GetComponent<GenericBullet> ().target.collider.name);
		Assert.NotNull (Obj ("MuzzleFlash(Clone)"));
		Assert.True (Plays ("Pistol") && Obj ("slide").transform.localPosition.z < 0);
		Assert.StartsWith ("crosshairTexture", Engine.drawn[0]);
		Wait (0.1f);
		Assert.Null (Obj ("Bullet(Clone)"));
	}

	[Fact]
	public void ClearedLevelSavesItsKeyAndRunsTheClearSequence () {
		Level (2, 0);
		foreach (GameObject target in GameObject.FindGameObjectsWithTag ("Finish")) {
			UnityEngine.Object.Destroy (target);
		}
		// Destroy outside a frame only queues the targets, so the first frame's Flush removes them
		// and the second frame's scripts find none left.
		Wait (2 * Scenes.step);
		Assert.True (PlayerPrefs.GetInt ("level3") == 3 && !Shown ("fireBtnOff"));
		// From that point the clear text shows within 1.55 seconds, the player goes 0.5 seconds
		// later, and the clear menu replaces the text one second after that.
		Wait (1.55f);
		Assert.True (Shown ("ClearTex") && !Shown ("gamePlay"));
		Wait (0.5f);
		Assert.False (Shown ("player"));
		Wait (1);
		Assert.True (Shown ("ClearLevelMenu") && !Shown ("ClearTex"));
	}

	[Fact]
	public void EachPressSpendsABulletAndNoneLeftFails () {
		Start (2);
		// Nine presses leave one bullet, so the level starts with ten, and the tenth empties it
		// and fails the level.
		for (int i = 0; i < 9; i++) {
			Script<BulletControl> ().OnPointerDown (new PointerEventData ());
		}
		Wait (Scenes.step);
		Assert.True (Text ("BuletText") == "1" && !Shown ("LevelFailed"));
		Script<BulletControl> ().OnPointerDown (new PointerEventData ());
		Wait (Scenes.step);
		Assert.True (Text ("BuletText") == "0" && Shown ("LevelFailed"));
	}

	[Fact]
	public void FinishedRewardedVideoPays500CashOnlyWhenReady () {
		Start (1, ("Cash", 100));
		Script<UnityAdsRewardedButton> ().ShowRewardedAd ();
		Assert.Equal (100, PlayerPrefs.GetInt ("Cash"));
		// Reloading the splash readies the ad, so the second try pays 500: 100 plus 500 is 600.
		Engine.Load (0);
		Engine.Load (1);
		Script<UnityAdsRewardedButton> ().ShowRewardedAd ();
		Assert.Equal (600, PlayerPrefs.GetInt ("Cash"));
	}

	[Fact]
	public void PropsCycleShuttleWidenHideAndSound () {
		Level (0, 0, ("Sound", 1));
		Assert.True (Plays ("Sound") && Shown ("bombmanager") && !Shown ("watermillonmanger"));
		// The props switch about every 2 seconds, so the bomb manager is back after the second
		// wait.
		Wait (2);
		Assert.True (Shown ("watermillonmanger") && !Shown ("bombmanager") && !Shown ("autofalse"));
		Assert.True (moveCart.right && Obj ("cart").transform.position.x > -4);
		Assert.NotEqual (Quaternion.identity, Obj ("wheel0").transform.rotation);
		Assert.True (Obj ("big").transform.localScale.x > 1);
		Wait (2);
		Assert.True (Shown ("bombmanager") && !Shown ("watermillonmanger"));
	}
}
