/*
 * Runs a per-level countdown. Start takes the starting seconds from lessTime by
 * LevelSelection.goToLevel and hides the player and result UI. Update subtracts frame time, shows
 * the whole seconds as mm:ss and, once time runs out, hides gameplay and schedules the failed
 * panel half a second later. timer is static and public, so other scripts can read or change it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerOnScreen : MonoBehaviour
{

	public static float timer ;
	/// <summary>
	/// Indexed by level number, so it needs an entry for every level from 0 to 20 that is played; a
	/// level outside that range leaves timer holding its previous static value.
	/// </summary>
	public float[] lessTime;
	public Text timerOnObjective;
	public GameObject clearText;
	public GameObject playerHead;
	public GameObject player;
	public int chgangetimer;
	public GameObject levelFailed;
	public GameObject gamePlay;
	public Text TimerText;
	public Text bulletText;
	public float setTimer;
	public bool isAdShow;

     public AudioSource explosion;

     public GameObject levelClearText;

	// Use this for initialization
	void Start ()
	{

		levelClearText.SetActive (false);
		clearText.SetActive (false);
		playerHead.SetActive (false);
		player.SetActive (false);
		isAdShow=false;
       
		if(LevelSelection.goToLevel==0)
			{
				timer=lessTime[0];
			}
			if(LevelSelection.goToLevel==1)
			{
				timer=lessTime[1];
			}
			if(LevelSelection.goToLevel==2)
			{
				timer=lessTime[2];
			}
			if(LevelSelection.goToLevel==3)
			{
				timer=lessTime[3];
			}
			if(LevelSelection.goToLevel==4)
			{
				timer=lessTime[4];
			}
			if(LevelSelection.goToLevel==5)
			{
				timer=lessTime[5];
			}
			if(LevelSelection.goToLevel==6)
			{
				timer=lessTime[6];
			}
			if(LevelSelection.goToLevel==7)
			{
				timer=lessTime[7];
			}
			if(LevelSelection.goToLevel==8)
			{
				timer=lessTime[8];
			}
			if(LevelSelection.goToLevel==9)
			{
				timer=lessTime[9];
			}
			if(LevelSelection.goToLevel==10)
			{
				timer=lessTime[10];
			}
			if(LevelSelection.goToLevel==11)
			{
				timer=lessTime[11];
			}
			if(LevelSelection.goToLevel==12)
			{
				timer=lessTime[12];
			}
			if(LevelSelection.goToLevel==13)
			{
				timer=lessTime[13];
			}
			if(LevelSelection.goToLevel==14)
			{
				timer=lessTime[14];
			}
			if(LevelSelection.goToLevel==15)
			{
				timer=lessTime[15];
			}
			if(LevelSelection.goToLevel==16)
			{
				timer=lessTime[16];
			}
			if(LevelSelection.goToLevel==17)
			{
				timer=lessTime[17];
			}
			if(LevelSelection.goToLevel==18)
			{
				timer=lessTime[18];
			}
			if(LevelSelection.goToLevel==19)
			{
				timer=lessTime[19];
			}
			if(LevelSelection.goToLevel==20)
			{
				timer=lessTime[20];
			}
		
	}

	// Update is called once per frame
	void Update ()
	{
		timer -= Time.deltaTime;

		// The cast truncates toward zero, so 125.7 seconds becomes 125, which shows as 02:05.
		chgangetimer = (int)timer;

		int minutes = chgangetimer / 60;
		int seconds = chgangetimer % 60;

		TimerText.text=string.Format ("{0:00}:{1:00}", minutes, seconds);


		if (timer <= 0f) {
        clearText.SetActive(false);
            
         
            // timer is set back to 0 below, so the next frame's subtraction keeps it at or under
            // zero, and this block runs again on every later frame.
            Invoke("failed", 0.5f);
			playerHead.SetActive (false);
			gamePlay.SetActive (false);
			timer = 0f;

			if (isAdShow == false) {
				isAdShow = true;
			}
		}
	}

     void failed()
    {

        levelFailed.SetActive(true);
        playerHead.SetActive(false);
        levelClearText.SetActive(false);
    }

	void timeScale()
	{
		Time.timeScale = 0;
	}
}
