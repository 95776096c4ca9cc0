/*
 * Turns a level button press into a scene load. The button string "1" to "20" is stored as the
 * zero-based goToLevel, a loading object is shown, and after 4 seconds scene index 2 is loaded,
 * where LevelActive reads goToLevel. Start shows the first of three menus, or the third when
 * GameController.isnext is set.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

	public GameObject LoadingObject;
	/// <summary>
	/// Static, so it survives the scene load; Start resets it to 0 each time this scene opens.
	/// </summary>
	public static int goToLevel;
	public GameObject[] Menus;

	public AudioSource btnclickSound;

	void Start () {
		Menus [0].SetActive (true);
		Menus [1].SetActive (false);
		Menus [2].SetActive (false);
		LoadingObject.SetActive (false);
		goToLevel = 0;
		if(GameController.isnext)
		{
			Menus[0].SetActive(false);
			Menus[1].SetActive(false);
			Menus[2].SetActive(true);
		}
	}
	void Update () {	

	}
	public void OnClickButton(string s)
	{

		// showad is scheduled 0.2 s after the press, and the loading object shows at once whatever
		// button is pressed.
		Invoke("showad",0.2f);
		LoadingObject.SetActive (true);
		if(PlayerPrefs.GetInt ("Sound") == 1)
		{
			btnclickSound.Play();
		}
		else
		{
			btnclickSound.Stop();
		}
			// The mapping is s minus one, so "12" gives goToLevel 11. A string outside "1".."20"
			// leaves the loading object shown and schedules no load.
			if(s == "1")
			{
				
				goToLevel = 0;
				Invoke ("Levelshow",4f);
			}
			if(s == "2")
			{
				goToLevel = 1;
				Invoke ("Levelshow",4f);
			}
			if(s == "3")
			{
				goToLevel = 2;
				Invoke ("Levelshow",4f);
			}
			if(s == "4")
			{
				goToLevel = 3;
				Invoke ("Levelshow",4f);
			}
			if(s == "5")
			{
				goToLevel = 4;
				Invoke ("Levelshow",4f);
			}
			if(s == "6")
			{
				goToLevel = 5;
				Invoke ("Levelshow",4f);
			}
			if(s == "7")
			{
				goToLevel = 6;
				Invoke ("Levelshow",4f);
			}
			if(s == "8")
			{
				goToLevel = 7;
				Invoke ("Levelshow",4f);
			}
			if(s == "9")
			{
				goToLevel = 8;
				Invoke ("Levelshow",4f);
			}
			if(s == "10")
			{
				goToLevel = 9;
				Invoke ("Levelshow",4f);
			}
			if(s == "11")
			{
				goToLevel = 10;
				Invoke ("Levelshow",4f);
			}
			if(s == "12")
			{
				goToLevel = 11;
				Invoke ("Levelshow",4f);
			}
			if(s == "13")
			{
				goToLevel = 12;
				Invoke ("Levelshow",4f);
			}
			if(s == "14")
			{
				goToLevel = 13;
				Invoke ("Levelshow",4f);
			}
			if(s == "15")
			{
				goToLevel = 14;
				Invoke ("Levelshow",4f);
			}
			if(s == "16")
			{
				goToLevel = 15;
				Invoke ("Levelshow",4f);
			}
			if(s == "17")
			{
				goToLevel = 16;
				Invoke ("Levelshow",4f);
			}
			if(s == "18")
			{
				goToLevel = 17;
				Invoke ("Levelshow",4f);
			}
			if(s == "19")
			{
				goToLevel = 18;
				Invoke ("Levelshow",4f);
			}
			if(s == "20")
			{
				goToLevel = 19;
				Invoke ("Levelshow",4f);
			}
	}
	void Levelshow()
	{
		// Loads by build index, so the play scene has to stay at index 2 in the build settings.
		Application.LoadLevel (2);
	}
	void showad()
	{
	}
}
