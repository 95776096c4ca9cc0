/*
 * Every frame, shows the saved score and an enemy count, and checks whether the current level is
 * cleared. Ordinary levels count objects tagged Finish, while level indexes 10 and 19 use
 * Health.counter and clear when it is exactly 0. On a clear, ordinary levels save the next level's
 * PlayerPrefs key and the fire button is deactivated. Delayed Invoke calls then stage the result:
 * clear text and hidden gameplay at 1.5 s, hidden player at 2 s, and clear menu shown with text
 * hidden at 3 s. Because Update keeps running, these checks repeat every frame after a clear.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClearLevel : MonoBehaviour {
	public GameObject[] Enemy;
	public Text enemyText;
	public Text cashText;
	public GameObject ClearTex;
	public GameObject ClearLevelMenu;
	public GameObject gamePlay;
	public GameObject player;
	/// <summary>
	/// Static, so it is shared by all instances and keeps its value across scene loads; Update sets
	/// it true on its first frame whatever the level state.
	/// </summary>
	public static bool islvlClear = false;
	bool clearLvlText;
	public GameObject bulletLess;
	bool isAdShow;

	public GameObject instentiateOff;
	public GameObject fireBtnOff;


	void Awake () {

	}

	void Start () {
		fireBtnOff.SetActive (true);
		bulletLess.SetActive (false);
		// Invoke calls methods by their name string, so renaming adshow, Adshow or any other
		// invoked method silently breaks these calls.
		Invoke ("adshow", 0.1f);
		player.SetActive (false);
		ClearTex.SetActive (false);
		isAdShow = false;

		if (LevelSelection.goToLevel == 10) {

		}
		if (LevelSelection.goToLevel == 19) {

		} 

	}

	void Update () {
		cashText.text = PlayerPrefs.GetInt ("score").ToString ();
		// goToLevel is zero-based, so these are the 11th and 20th levels; they show Health.counter
		// instead of an enemy count.
		if (LevelSelection.goToLevel == 10 || LevelSelection.goToLevel == 19) {
			enemyText.text = Health.counter.ToString ();
		} else {
			// This shows the previous frame's array length, or the Inspector-assigned array on the
			// first frame, because the tag search runs after it.
			enemyText.text = Enemy.Length.ToString ();
			Enemy = GameObject.FindGameObjectsWithTag ("Finish");
			if (Enemy.Length <= 0) {
				// Each branch stores key level(n+1) with value n+1; for example, goToLevel 3
				// writes level4 = 4.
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
				// Invoke delays run on scaled time, so a timeScale of 0 would keep the scheduled
				// steps from firing.
				Time.timeScale = 1f;
				instentiateOff.SetActive (false);
				fireBtnOff.SetActive (false);
				bulletLess.SetActive (false);

				// Only this pair is guarded; the three Invokes after it are scheduled again on
				// every frame with no enemies left, so those methods run repeatedly.
				if (!clearLvlText) {
					clearLvlText = true;
					Invoke ("clearLevel", 1.5f);
					Invoke ("playerOff", 2f);
				}
				Invoke ("lvlComplete", 1.5f);
				Invoke ("ClearLEvels", 3f);
				Invoke ("Adshow", 1f);
			
			}
		}
		// This path writes no PlayerPrefs key and leaves instentiateOff active, unlike the level
		// 19 path below.
		if (Health.counter == 0 && LevelSelection.goToLevel == 10) {
			if (!clearLvlText) {
				clearLvlText = true;
				Invoke ("clearLevel", 1.5f);
				Invoke ("playerOff", 2f);
			}
			bulletLess.SetActive (false);
			fireBtnOff.SetActive (false);
			Invoke ("lvlComplete", 1.5f);
			Invoke ("ClearLEvels", 3f);
			Invoke ("Adshow", 1f);
		}
		if (Health.counter == 0 && LevelSelection.goToLevel == 19) {
			instentiateOff.SetActive (false);
			if (!clearLvlText) {
				clearLvlText = true;
				Invoke ("clearLevel", 1.5f);
				Invoke ("playerOff", 2f);
			}
			bulletLess.SetActive (false);
			fireBtnOff.SetActive (false);
			Invoke ("lvlComplete", 1.5f);
			Invoke ("ClearLEvels", 3f);
			Invoke ("Adshow", 1f);
		}





		if (!islvlClear) {
			islvlClear = true;
		}
	}
	void lvlComplete(){

		gamePlay.SetActive (false);
	}
	void playerOff(){
		player.SetActive (false);
	}
	void ClearLEvels(){
		ClearLevelMenu.SetActive (true);
		ClearTex.SetActive (false);
	}
	void Adshow(){
		if (!isAdShow) {
			isAdShow = true;
		}
	}
	void adshow(){
	}
	void clearLevel(){
		ClearTex.SetActive (true);
	}
}
