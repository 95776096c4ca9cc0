/*
 * Holds the level at a paused start screen until the player confirms. Start hides the player and
 * controls, shows objectMenu and sets Time.timeScale to 0. ok() reverses this, starts music
 * according to the Sound key and schedules the ready sound for the chosen gun.
 */
using UnityEngine;

public class Ok : MonoBehaviour {
	public GameObject objectMenu;
	public GameObject Player;
	public GameObject trackPad;
	public GameObject FireButton;

	public AudioSource Bg;
	public AudioSource[] gunReadySound ;
	// Use this for initialization
	void Start () {
		trackPad.SetActive(false);
		FireButton.SetActive(false);
		Player.SetActive(false);
		objectMenu.SetActive(true);
		// Freezes physics and scaled time so nothing moves behind the start screen.
		Time.timeScale = 0;
	}
	// Update is called once per frame
	void Update () {
		
	}
	public void ok()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			Bg.Play();
		}
		else
		{
			Bg.Stop();
		}
		// timeScale goes back to 1 before the Invoke below, because Invoke runs on scaled time and
		// would not fire while it is 0.
		Time.timeScale = 1;
		Player.SetActive(true);
		objectMenu.SetActive(false);
		trackPad.SetActive(true);
		FireButton.SetActive(true);
		Invoke("gunReadySounds",0.2f);
	}
	
	/// <summary>
	/// Plays only the ready sound indexed by GunSelections.GunCount and stops the other four.
	/// Unlike GameFile.gunReloadSound, it does not check the Sound key.
	/// </summary>
	public void gunReadySounds()
	{
		if(GunSelections.GunCount == 0 )
		{
			gunReadySound[0].Play();
			gunReadySound[1].Stop();
			gunReadySound[2].Stop();
			gunReadySound[3].Stop();
			gunReadySound[4].Stop();
		}
		if(GunSelections.GunCount == 1 )
		{
			gunReadySound[0].Stop();
			gunReadySound[1].Play();
			gunReadySound[2].Stop();
			gunReadySound[3].Stop();
			gunReadySound[4].Stop();
		}
		if(GunSelections.GunCount == 2 )
		{
			gunReadySound[0].Stop();
			gunReadySound[1].Stop();
			gunReadySound[2].Play();
			gunReadySound[3].Stop();
			gunReadySound[4].Stop();
		}
		if(GunSelections.GunCount == 3 )
		{
			gunReadySound[0].Stop();
			gunReadySound[1].Stop();
			gunReadySound[2].Stop();
			gunReadySound[3].Play();
			gunReadySound[4].Stop();
		}
		if(GunSelections.GunCount == 4 )
		{
			gunReadySound[0].Stop();
			gunReadySound[1].Stop();
			gunReadySound[2].Stop();
			gunReadySound[3].Stop();
			gunReadySound[4].Play();
		}
	}
}
