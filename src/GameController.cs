/*
 * Handles the in-game menu buttons through OnButtonClick, which compares its string argument
 * against fixed names. Pause freezes time and hides the player and gameplay objects. Resume and
 * cancil set timeScale back to 1 and, when the Sound pref is 1, replay the ready sound for the gun
 * index in GunSelections.GunCount. Restart and reply load scene 2, home loads scene 0, and next
 * saves the following level's unlock key before loading scene 1. Start resets panel visibility and
 * the static isnext flag.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
	public GameObject pauseMenu;
	public GameObject gamePlay;
	public GameObject Objectivemenu;
	/// <summary>
	/// Static, so it outlives the scene loaded by next; Start clears it again whenever this
	/// component starts.
	/// </summary>
	public static bool isnext;

	public GameObject levelField;
	public int scr;
	/// <summary>
	/// Indexed 0-4 by GunCount; every resume and cancil path touches all five entries, so fewer
	/// elements throws IndexOutOfRangeException.
	/// </summary>
	public AudioSource[] gunReadySound;
	public GameObject player;
	public GameObject fireBtn;
	public GameObject bulletLessPenal;

	public AudioSource BtnClickSound;
	public AudioSource Bg;


	void Awake () {		
	}
	void Start () {
		fireBtn.SetActive (true);
		// GetInt returns 0 for a missing key, so sound is on only when Sound was saved as 1.
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			Bg.Play ();
		} else {
			Bg.Stop ();
		}
		player.SetActive (false);
		isnext = false;
		// The player stays inactive until resume, cancil or watchVideo activates it.
		pauseMenu.SetActive (false);
		Objectivemenu.SetActive (true);
		levelField.SetActive (false);
		bulletLessPenal.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Each check is a separate exact, case-sensitive comparison, and an unknown string does
	/// nothing.
	/// </summary>
	public void OnButtonClick(string b){
		if (b == "pasue") {
			if (PlayerPrefs.GetInt ("Sound") == 1) {
				BtnClickSound.Play ();
			} else {
				BtnClickSound.Stop ();
			}
			player.SetActive (false);
			// With timeScale 0, Time.deltaTime is 0, and scaled Invoke delays and WaitForSeconds
			// stall until resume or cancil restores 1.
			Time.timeScale = 0;
			pauseMenu.SetActive (true);
			gamePlay.SetActive (false);

		}
		if (b == "resume") {
			if (PlayerPrefs.GetInt ("Sound") == 1) {
				BtnClickSound.Play ();
				// Example: GunCount 2 plays gunReadySound[2] and stops the other four; a value
				// outside 0-4 plays none of them.
				if (GunSelections.GunCount == 0) {
					gunReadySound [0].Play ();
					gunReadySound [1].Stop ();

					gunReadySound [2].Stop ();
					gunReadySound [3].Stop ();

					gunReadySound [4].Stop ();

				}
				if (GunSelections.GunCount == 1) {
					gunReadySound [0].Stop ();
					gunReadySound [1].Play ();
					Debug.Log ("play");

					gunReadySound [2].Stop ();
					gunReadySound [3].Stop ();

					gunReadySound [4].Stop ();

				}
				if (GunSelections.GunCount == 2) {
					gunReadySound [0].Stop ();
					gunReadySound [1].Stop ();

					gunReadySound [2].Play ();
					gunReadySound [3].Stop ();

					gunReadySound [4].Stop ();

				}
				if (GunSelections.GunCount == 3) {
					gunReadySound [0].Stop ();
					gunReadySound [1].Stop ();

					gunReadySound [2].Stop ();
					gunReadySound [3].Play ();

					gunReadySound [4].Stop ();

				}
				if (GunSelections.GunCount == 4) {
					gunReadySound [0].Stop ();
					gunReadySound [1].Stop ();

					gunReadySound [2].Stop ();
					gunReadySound [3].Stop ();

					gunReadySound [4].Play ();

				}
			} else {
				// With sound off, every gun sound is stopped, not just the selected one.
				BtnClickSound.Stop ();
				gunReadySound [0].Stop ();
				gunReadySound [1].Stop ();

				gunReadySound [2].Stop ();
				gunReadySound [3].Stop ();

				gunReadySound [4].Stop ();
			}
			player.SetActive (true);

			Time.timeScale = 1;
			pauseMenu.SetActive (false);
			gamePlay.SetActive (true);

		}
		if (b == "restart") {
			if (PlayerPrefs.GetInt ("Sound") == 1) {
				BtnClickSound.Play ();
			} else {
				BtnClickSound.Stop ();
			}
			// Restart and reply both load build index 2.
			Application.LoadLevel (2);
		}
		// Adds 40 to the static TimerOnScreen.timer and resumes play without checking the Sound
		// pref or any ad result.
		if (b == "watchVideo") {
			gamePlay.SetActive (true);
			player.SetActive (true);
			levelField.SetActive (false);
			Time.timeScale = 1;
			TimerOnScreen.timer += 40;
			bulletLessPenal.SetActive (false);

		}


		// Uses the same sound logic as resume, but also re-enables fireBtn and hides
		// bulletLessPenal, leaving pauseMenu and gamePlay untouched.
		if (b == "cancil") {
			fireBtn.SetActive (true);
			if (PlayerPrefs.GetInt ("Sound") == 1) {
				BtnClickSound.Play ();
				if (GunSelections.GunCount == 0) {
					gunReadySound [0].Play ();
					gunReadySound [1].Stop ();

					gunReadySound [2].Stop ();
					gunReadySound [3].Stop ();

					gunReadySound [4].Stop ();

				}
				if (GunSelections.GunCount == 1) {
					gunReadySound [0].Stop ();
					gunReadySound [1].Play ();

					gunReadySound [2].Stop ();
					gunReadySound [3].Stop ();

					gunReadySound [4].Stop ();

				}
				if (GunSelections.GunCount == 2) {
					gunReadySound [0].Stop ();
					gunReadySound [1].Stop ();

					gunReadySound [2].Play ();
					gunReadySound [3].Stop ();

					gunReadySound [4].Stop ();

				}
				if (GunSelections.GunCount == 3) {
					gunReadySound [0].Stop ();
					gunReadySound [1].Stop ();

					gunReadySound [2].Stop ();
					gunReadySound [3].Play ();

					gunReadySound [4].Stop ();

				}
				if (GunSelections.GunCount == 4) {
					gunReadySound [0].Stop ();
					gunReadySound [1].Stop ();

					gunReadySound [2].Stop ();
					gunReadySound [3].Stop ();

					gunReadySound [4].Play ();

				}
			} else {
				BtnClickSound.Stop ();
				gunReadySound [0].Stop ();
				gunReadySound [1].Stop ();

				gunReadySound [2].Stop ();
				gunReadySound [3].Stop ();

				gunReadySound [4].Stop ();
			}
			Time.timeScale = 1;
			bulletLessPenal.SetActive (false);
			player.SetActive (true);
		}
		if (b == "home") {
			if (PlayerPrefs.GetInt ("Sound") == 1) {
				BtnClickSound.Play ();
			} else {
				BtnClickSound.Stop ();
			}
			Application.LoadLevel (0);
		}
		if (b == "reply") {
			if (PlayerPrefs.GetInt ("Sound") == 1) {
				BtnClickSound.Play ();
			} else {
				BtnClickSound.Stop ();
			}
			Application.LoadLevel (2);
		}
		if (b == "next") {
			if (PlayerPrefs.GetInt ("Sound") == 1) {
				BtnClickSound.Play ();
			} else {
				BtnClickSound.Stop ();
			}
			// Uses the same mapping as ClearLevel: goToLevel n stores level(n+1) = n+1, so 4
			// writes level5 = 5; indexes outside 0-19 write nothing.
			if (LevelSelection.goToLevel == 0) {
				PlayerPrefs.SetInt ("level1", 1);
				PlayerPrefs.Save ();
			}
			if (LevelSelection.goToLevel == 1) {
				PlayerPrefs.SetInt ("level2", 2);
				PlayerPrefs.Save ();
			}
			if (LevelSelection.goToLevel == 2) {
				PlayerPrefs.SetInt ("level3", 3);
				PlayerPrefs.Save ();
			}
			if (LevelSelection.goToLevel == 3) {
				PlayerPrefs.SetInt ("level4", 4);
				PlayerPrefs.Save ();
			}
			if (LevelSelection.goToLevel == 4) {
				PlayerPrefs.SetInt ("level5", 5);
				PlayerPrefs.Save ();
			}
			if (LevelSelection.goToLevel == 5) {
				PlayerPrefs.SetInt ("level6", 6);
				PlayerPrefs.Save ();
			}
			if (LevelSelection.goToLevel == 6) {
				PlayerPrefs.SetInt ("level7", 7);
				PlayerPrefs.Save ();
			}
			if (LevelSelection.goToLevel == 7) {
				PlayerPrefs.SetInt ("level8", 8);
				PlayerPrefs.Save ();
			}
			if (LevelSelection.goToLevel == 8) {
				PlayerPrefs.SetInt ("level9", 9);
				PlayerPrefs.Save ();
			}
			if (LevelSelection.goToLevel == 9) {
				PlayerPrefs.SetInt ("level10", 10);
				PlayerPrefs.Save ();
			}
			if (LevelSelection.goToLevel == 10) {
				PlayerPrefs.SetInt ("level11", 11);
				PlayerPrefs.Save ();
			}
			if (LevelSelection.goToLevel == 11) {
				PlayerPrefs.SetInt ("level12", 12);
				PlayerPrefs.Save ();
			}
			if (LevelSelection.goToLevel == 12) {
				PlayerPrefs.SetInt ("level13", 13);
				PlayerPrefs.Save ();
			}
			if (LevelSelection.goToLevel == 13) {
				PlayerPrefs.SetInt ("level14", 14);
				PlayerPrefs.Save ();
			}
			if (LevelSelection.goToLevel == 14) {
				PlayerPrefs.SetInt ("level15", 15);
				PlayerPrefs.Save ();
			}
			if (LevelSelection.goToLevel == 15) {
				PlayerPrefs.SetInt ("level16", 16);
				PlayerPrefs.Save ();
			}
			if (LevelSelection.goToLevel == 16) {
				PlayerPrefs.SetInt ("level17", 17);
				PlayerPrefs.Save ();
			}
			if (LevelSelection.goToLevel == 17) {
				PlayerPrefs.SetInt ("level18", 18);
				PlayerPrefs.Save ();
			}
			if (LevelSelection.goToLevel == 18) {
				PlayerPrefs.SetInt ("level19", 19);
				PlayerPrefs.Save ();
			}
			if (LevelSelection.goToLevel == 19) {
				PlayerPrefs.SetInt ("level20", 20);
				PlayerPrefs.Save ();
			}

			Application.LoadLevel (1);
			// LoadLevel returns normally, so this assignment still runs after the load request.
			isnext = true;
		}
	}

}
