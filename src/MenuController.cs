/*
 * Drives the main menu. OnClickButton takes a button name, plays the click sound when the Sound
 * pref is 1, and runs the matching case. Navigation cases move between screens through the
 * Animator, and the exit cases open or close the exit panel or quit. The two mode cases set a
 * static mode flag, show the loading panel and load the GamePlay scene after 1.5 seconds. Start
 * shows the saved arcade high score and hides the remove-ads button once ADSUNLOCK is 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using admob;

public class MenuController : MonoBehaviour {
	public GameObject menu;
	public GameObject gunSelection;
	public GameObject ExitPenal;
	public GameObject levelSelection;
	public GameObject modePenal;
	/// <summary>
	/// These statics stay readable after GamePlay loads; start clears the mode flags, and each mode
	/// button sets only its own.
	/// </summary>
	public static bool isArcadeModeActive;
	public static bool isDontMissShootModeActive;
	public GameObject loading2;
	public static bool modeMenu;
	public static bool islevelSelectionActive=false;
	public static bool levelMode;
	public Animator anim;
	public Animation Anim;

	public Text ArcadeModeHighScore;


	public static bool camRotate;

	public AudioSource bgSound;
	public AudioSource BtnClickSound;

	public GameObject RemoveAdd;

	public GameObject penalActive;

	void Start () {
		ArcadeModeHighScore.text = string.Empty + PlayerPrefs.GetInt ("ArcadeHighScore");
		// timeScale survives scene loads, and the in-game pause sets it to 0, so the menu restores
		// normal time here.
		Time.timeScale = 1;
		levelSelection.SetActive (true);
		if (PlayerPrefs.GetInt ("ADSUNLOCK") == 1) {
			RemoveAdd.SetActive (false);
		}
	}

	void Update () {
	
	}
	public void RemoveAds(){
		InAppPurchaseHandler.Instance.BuyNoAds ();

	}
	/// <summary>
	/// The click sound plays before matching, even for strings that no branch handles.
	/// </summary>
	public void OnClickButton(string s){
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			BtnClickSound.Play ();
		}
		if (s == "start") {
			anim.Play ("CamLeftRotate");
			isArcadeModeActive = false;
			isDontMissShootModeActive = false;
			islevelSelectionActive = false;
			anim.SetBool ("BackToStart", false);

		}
		if (s == "rateUS") {
			Application.OpenURL("");
		}
		if (s == "moreGames") {
			Application.OpenURL("");
		}
		if (s == "goToMenu") {
			anim.SetBool ("Back", false);
			anim.SetBool ("LevelToMode", false);
			anim.SetBool ("Left", false);
		}

		if (s == "quite") {
			ExitPenal.SetActive (true);
		}
		if (s == "yes") {
			Application.Quit ();
		}
		if (s == "no") {
			ExitPenal.SetActive (false);
		}
		if (s == "select") {
			// Navigation cases play an Animator state by name and clear bool parameters; the names
			// must match the controller exactly.
			anim.Play ("CamBackRotate");
			anim.SetBool ("Left", false);
			anim.SetBool ("ModeToGunSelection", false);

			anim.SetBool ("LevelToMode", false);



		}
		if (s == "goToGunSelecton") {
			anim.Play ("ModeToGunSelection");
			anim.SetBool ("Left", false);
			anim.SetBool ("Back", false);
			anim.SetBool ("LevelToMode", false);
		}
		if (s == "setting") {
			anim.Play ("StartToSetting");
			anim.SetBool ("BackToStart", false);
		}
		if (s == "Ok") {
			anim.Play ("SettingToStart");
			anim.SetBool ("StartToSetting", false);
		}
		if (s == "BackToMenu") {
			anim.Play ("BackToStart");
			anim.SetBool ("GunSelection", false);
			anim.SetBool ("BackToStart", false);
			anim.SetBool ("Left", false);
			anim.SetBool ("ModeToGunSelection", false);

		}
		if (s == "goToMOdeSelection") {
			anim.Play ("LevelToMode");
			anim.SetBool ("Right", false);
			anim.SetBool ("LevelToStart", false);
			anim.SetBool ("ModeToGunSelection", false);
		}
		if (s == "goToLevelSelection") {
			anim.Play ("cameraRightRotate");

			// LevelSelecion.playGameLevel also sets this flag.
			islevelSelectionActive= true;
			anim.SetBool ("Back", false);
			anim.SetBool ("LevelToStart", false);
			anim.SetBool ("LevelToMode", false);

		}

		if (s == "goToArcadeMode") {
			modePenal.SetActive (false);
			isArcadeModeActive = true;
			loading2.SetActive (true);
			// Ads show only while ADSUNLOCK is 0 or unset and an interstitial is ready; the scene
			// load happens either way.
			if (PlayerPrefs.GetInt ("ADSUNLOCK") == 0) {
				if (admob.Admob.Instance ().isInterstitialReady ()) {
					admob.Admob.Instance ().showInterstitial ();
				}
			}
			StartCoroutine (gamePlay ());
		}
		if (s == "penalActive") {
			penalActive.SetActive (true);

		} 
		if (s == "dontMissShoot") {
			modePenal.SetActive (false);
			isDontMissShootModeActive = true;
			loading2.SetActive (true);
			if (PlayerPrefs.GetInt ("ADSUNLOCK") == 0) {
				if (admob.Admob.Instance ().isInterstitialReady ()) {
					admob.Admob.Instance ().showInterstitial ();
				}
			}
			StartCoroutine (gamePlay ());
		}
	}
	IEnumerator gamePlay(){
		yield return new WaitForSeconds (1.5f);
		Application.LoadLevel ("GamePlay");
	}
}
