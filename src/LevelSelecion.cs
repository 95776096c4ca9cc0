/*
 * Runs the level select screen. Start fills the star and high-score labels from per-level prefs
 * and seeds progress keys on the first run. Update reads the Level pref every frame to hide that
 * many lock objects. It also shows one of four chapter pages chosen by the static chapterCount,
 * which next and previous change and Update clamps to 0-3. playGameLevel stores the chosen level,
 * sets LevelSelection.goToLevel, may show an interstitial and loads the GamePlay scene 1.5 seconds
 * later through a coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelecion : MonoBehaviour {
	public GameObject[] locks;
	public GameObject levels;

	public GameObject loading;

	public GameObject nextBtn;
	public GameObject previousBtn;

	public int level;
	public static int chapterCount;
	public GameObject[] unLocklevel;
	public GameObject[] chapterNumber;
	public GameObject[] StarsText;
	public GameObject[] hightScoreText;
	public static bool updateScore;

	public AudioSource BtnClickSound;



	void Start(){
		for (int i = 0; i < StarsText.Length; i++) {
			StarsText [i].SetActive (true);
			// The loop index is zero-based but the keys are one-based, so StarsText[0] reads
			// Stars1.
			StarsText [i].GetComponent<Text> ().text = PlayerPrefs.GetInt ("Stars"+(i+1)).ToString ();
		}

		for (int i = 0; i < hightScoreText.Length; i++) {
			hightScoreText [i].GetComponent<Text> ().text = PlayerPrefs.GetInt ("eachLevelsHighScore"+(i+1)).ToString ();
			hightScoreText [i].SetActive (true);
		}

		levels.SetActive (false);

		loading.SetActive (false);

		// Level and CurrentLevel are seeded with 1 only on the first run, which the Once key
		// marks.
		if (PlayerPrefs.HasKey ("Once")) {

		} else {
			PlayerPrefs.SetInt ("Once", 1);
			PlayerPrefs.SetInt ("Level", 1);
			PlayerPrefs.SetInt ("CurrentLevel", 1);
		}
	}
	void unlock () {
		// Hides locks[0] through locks[level-1], so Level 3 hides the first three. Level must not
		// exceed locks.Length, and no lock is shown again.
		for (int i = 0; i < level; i++) {
			locks [i].SetActive (false);
		}
	}

	void Update () {


		level = PlayerPrefs.GetInt ("Level");
		unlock ();

		// Exactly one of four pages and chapter labels is shown, so both arrays need four entries.
		if (chapterCount == 0) {
			nextBtn.SetActive (true);
			previousBtn.SetActive (false);

			unLocklevel [0].SetActive (true);
			unLocklevel [1].SetActive (false);
			unLocklevel [2].SetActive (false);
			unLocklevel [3].SetActive (false);

			chapterNumber [0].SetActive (true);
			chapterNumber [1].SetActive (false);
			chapterNumber [2].SetActive (false);
			chapterNumber [3].SetActive (false);
		}

		if (chapterCount == 1) {
			nextBtn.SetActive (true);
			previousBtn.SetActive (true);

			unLocklevel [0].SetActive (false);
			unLocklevel [1].SetActive (true);
			unLocklevel [2].SetActive (false);
			unLocklevel [3].SetActive (false);

			chapterNumber [0].SetActive (false);
			chapterNumber [1].SetActive (true);
			chapterNumber [2].SetActive (false);
			chapterNumber [3].SetActive (false);
		}

		if (chapterCount == 2) {
			nextBtn.SetActive (true);
			previousBtn.SetActive (true);

			unLocklevel [0].SetActive (false);
			unLocklevel [1].SetActive (false);
			unLocklevel [2].SetActive (true);
			unLocklevel [3].SetActive (false);

			chapterNumber [0].SetActive (false);
			chapterNumber [1].SetActive (false);
			chapterNumber [2].SetActive (true);
			chapterNumber [3].SetActive (false);
		}

		if (chapterCount == 3) {
			nextBtn.SetActive (false);
			previousBtn.SetActive (true);

			unLocklevel [0].SetActive (false);
			unLocklevel [1].SetActive (false);
			unLocklevel [2].SetActive (false);
			unLocklevel [3].SetActive (true);

			chapterNumber [0].SetActive (false);
			chapterNumber [1].SetActive (false);
			chapterNumber [2].SetActive (false);
			chapterNumber [3].SetActive (true);

		}

		// Clamping runs after the page branches, so an out-of-range value changes nothing for one
		// frame and the edge page appears on the next frame.
		if (chapterCount > 3) {
			chapterCount = 3;
		}
		if (chapterCount < 0) {
			chapterCount = 0;
		}

	}
	public void next(){
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			BtnClickSound.Play ();
		}
		chapterCount++;
	}
	public void previous(){
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			BtnClickSound.Play ();
		}
		chapterCount--;
	}
	public void playGameLevel(int i){
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			BtnClickSound.Play ();
		}
		PlayerPrefs.SetInt ("CurrentLevel",i);
		// goToLevel is zero-based: button value 5 gives goToLevel 4.
		LevelSelection.goToLevel = i - 1;
		loading.SetActive (true);
		levels.SetActive (false);
		// An ADSUNLOCK of 0, which is also returned when the key is missing, allows an
		// interstitial if one is ready.
		if (PlayerPrefs.GetInt ("ADSUNLOCK") == 0) {
			if (admob.Admob.Instance ().isInterstitialReady ()) {
				admob.Admob.Instance ().showInterstitial ();
			}
		}
		MenuController.islevelSelectionActive = true;
		StartCoroutine (playLevel ());
	}
	IEnumerator playLevel(){
		yield return new WaitForSeconds (1.5f);
		Application.LoadLevel ("GamePlay");

	}
}
