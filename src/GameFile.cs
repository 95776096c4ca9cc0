/*
 * Routes menu button presses, each named by a string argument, to panel switches, external page
 * opens, quitting and background music control. It also plays the ready sound for the gun index
 * held in GunSelections.GunCount. The PlayerPrefs key "Sound" acts as the audio switch: only a
 * stored 1 lets sounds play, so an unset key (read as 0) leaves music stopped. Panels move menu →
 * gunSelection → LevelSelecion.
 */
using UnityEngine;

public class GameFile : MonoBehaviour {

	public GameObject menu;
	public GameObject gunSelection;
	public GameObject LevelSelecion;
	public GameObject soundOff;
	public GameObject soundOn;
	public GameObject unlock;
	public AudioSource Bg;
	public AudioSource[] reload ;
	public AudioSource[] gunReadySound ;

	void Start () {
	}
	void Update () {
	}


	/// <summary>
	/// Each if is tested on its own, so an unknown string does nothing. Matching is case-sensitive,
	/// so "Back" will not match "back".
	/// </summary>
	public void OnClickButton(string a)
	{
		if(a =="Start")
		{
			if(PlayerPrefs.GetInt("Sound")==1)
			{
				Bg.Play();
			}
			else
			{
				Bg.Stop();
			}
			menu.SetActive(false);
			gunSelection.SetActive(true);
		}

		if(a =="GunSelection")
		{
			gunSelection.SetActive(false);
			LevelSelecion.SetActive(true);
		}
		// rate and more only open external store pages; no panel or sound state changes.
		if(a =="rate")
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.lorravel.WatermelonShooting.UWS");
		}
		if(a =="more")
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Lorravel%20Studio&hl=en");
		}
		if(a =="quit")
		{
			if(PlayerPrefs.GetInt("Sound")==1)
			{
				Bg.Play();
			}
			else
			{
				Bg.Stop();
			}
			Application.Quit ();
		}
		// Both back and selected stop five reload sources first, so reload must hold at least five
		// entries or the indexing throws.
		if(a =="back")
		{
			reload[0].Stop();
			reload[1].Stop();
			reload[2].Stop();
			reload[3].Stop();
			reload[4].Stop();

			if(PlayerPrefs.GetInt("Sound")==1)
			{
				Bg.Play();
			}
			else
			{
				Bg.Stop();
			}
			menu.SetActive(true);
			gunSelection.SetActive(false);
		}
		if(a =="selected")
		{
			reload[0].Stop();
			reload[1].Stop();
			reload[2].Stop();
			reload[3].Stop();
			reload[4].Stop();

			if(PlayerPrefs.GetInt("Sound")==1)
			{
				Bg.Play();
			}
			else
			{
				Bg.Stop();
			}
			gunSelection.SetActive(false);
			LevelSelecion.SetActive(true);
		}
	}
	
	/// <summary>
	/// Plays exactly one of five ready sounds, indexed by GunCount 0 to 4, and stops the rest. With
	/// sound on, a GunCount outside 0..4 matches no branch and changes nothing; with sound off, all
	/// five are stopped.
	/// </summary>
	public void gunReloadSound()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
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
		else
		{
			gunReadySound[0].Stop();
			gunReadySound[1].Stop();
			gunReadySound[2].Stop();
			gunReadySound[3].Stop();
			gunReadySound[4].Stop();
		}
	}
} 
