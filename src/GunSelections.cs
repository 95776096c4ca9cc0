/*
 * Drives the gun shop: the static GunCount picks which of five guns is shown, whether Select or
 * Unlock appears, and which price applies when buying. Ownership is stored in PlayerPrefs under
 * gun0..gun4, where gun N counts as owned when its stored value equals N; coins are stored under
 * "Cash". ButtonPressed changes GunCount and plays a per-gun audio cue. Update then re-derives
 * button states, clamps GunCount to 0..4 and toggles gun models every frame, so any button state
 * set in ButtonPressed is overwritten on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunSelections : MonoBehaviour {
	/// <summary>
	/// Static and never reset in this class, so the chosen index survives into other scenes, where
	/// LevelActive, GameFile and Ok read it.
	/// </summary>
	public static int GunCount;
	public GameObject[] obj;
	public GameObject[] guns;
	public GameObject nextBtn;
	public GameObject PreviousBtn;
	/// <summary>
	/// One audio source per gun, taken in Start from the objects tagged Sound to Sound4.
	/// </summary>
	private AudioSource aud;
	private AudioSource aud2;
	private AudioSource aud3;
	private AudioSource aud4;
	private AudioSource aud5;
	public GameObject unlockButton;
	public GameObject SelectButton;

	public GameObject unlockpanelAns;
	public GameObject[] unlockText;
	/// <summary>
	/// Holds the coin total between reading and writing PlayerPrefs during a purchase.
	/// </summary>
	int totalCash;
	
	public GameObject buyingpanle;
	public GameObject notbuyingpanel;
	public Text cashText;
	public Text cashText1;
	public Text levelselectionPanelCash;
	public AudioSource BtnClickSound;
	// Use this for initialization
	void Start () {
		// Fills obj by tag, so obj must already have five slots. Each tag must exist in the scene,
		// or GetComponent on the missing object throws.
		obj[0] = GameObject.FindGameObjectWithTag("Sound");
		obj[1] = GameObject.FindGameObjectWithTag("Sound1");
		obj[2] = GameObject.FindGameObjectWithTag("Sound2");
		obj[3] = GameObject.FindGameObjectWithTag("Sound3");
		obj[4] = GameObject.FindGameObjectWithTag("Sound4");
		
		aud = obj[0].GetComponent<AudioSource>();
		aud2 = obj[1].GetComponent<AudioSource>();
		aud3 = obj[2].GetComponent<AudioSource>();
		aud4 = obj[3].GetComponent<AudioSource>();
		aud5 = obj[4].GetComponent<AudioSource>();
		
		buyingpanle.SetActive(false);
		notbuyingpanel.SetActive (false);
		unlockButton.SetActive(false);
		SelectButton.SetActive(true);
		unlockpanelAns.SetActive(false);

		guns[0].SetActive(true);
		guns[1].SetActive(false);
		guns[2].SetActive(false);
		guns[3].SetActive(false);
		guns[4].SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		// Refreshing all three coin labels each frame keeps them current after a purchase without
		// separate update calls.
		cashText.text = "" + PlayerPrefs.GetInt("Cash");
		cashText1.text = "" + PlayerPrefs.GetInt("Cash");
		levelselectionPanelCash.text = ""+ PlayerPrefs.GetInt("Cash");

		// First pass: sets prev/next interactivity and Select vs Unlock from the stored ownership
		// flag. Gun 0 counts as owned when gun0 is 0, which is also what an unset key returns.
		if(GunCount == 0)
		{
			nextBtn.GetComponent<Button>().interactable = true; 
			PreviousBtn.GetComponent<Button>().interactable = false;
			if(PlayerPrefs.GetInt("gun0") == 0)
			{
				unlockButton.SetActive(false);
				SelectButton.SetActive(true);
			}
			else
			{
				unlockButton.SetActive(true);
				SelectButton.SetActive(false);
			}
		}

		if(GunCount == 1)
		{
			PreviousBtn.GetComponent<Button>().interactable = true;
			nextBtn.GetComponent<Button>().interactable = true;
			if(PlayerPrefs.GetInt("gun1") == 1)
			{
				unlockButton.SetActive(false);
				SelectButton.SetActive(true);
			}
			else
			{
				unlockButton.SetActive(true);
				SelectButton.SetActive(false);
			}
		}

		if(GunCount == 2)
		{
			PreviousBtn.GetComponent<Button>().interactable = true;
			nextBtn.GetComponent<Button>().interactable = true; 
			if(PlayerPrefs.GetInt("gun2") == 2)
			{
				unlockButton.SetActive(false);
				SelectButton.SetActive(true);
			}
			else
			{
				unlockButton.SetActive(true);
				SelectButton.SetActive(false);
			}
		}
		
		if(GunCount == 3)
		{
			PreviousBtn.GetComponent<Button>().interactable = true;
			nextBtn.GetComponent<Button>().interactable = true; 
			if(PlayerPrefs.GetInt("gun3") == 3)
			{
				unlockButton.SetActive(false);
				SelectButton.SetActive(true);
			}
			else
			{
				unlockButton.SetActive(true);
				SelectButton.SetActive(false);
			}
		}

		if(GunCount == 4)
		{
			nextBtn.GetComponent<Button>().interactable = false;
			PreviousBtn.GetComponent<Button>().interactable = true;
			if(PlayerPrefs.GetInt("gun4") == 4)
			{
				unlockButton.SetActive(false);
				SelectButton.SetActive(true);
			}
			else
			{
				unlockButton.SetActive(true);
				SelectButton.SetActive(false);
			}
		}

		// Clamping comes after the first pass. An out-of-range value such as 5 therefore skips
		// that pass in this frame and is shown as gun 4 from here on.
		if(GunCount >4)
		{
			GunCount = 4;
		}
		
		if(GunCount<0)
		{
			GunCount = 0;
		}
		// Gun Selecticon 
		if(GunCount == 0)
		{
			// The second pass forces Select for gun 0 again, overriding the first pass whatever
			// gun0 holds.
			unlockButton.SetActive(false);
			SelectButton.SetActive(true);	
			guns[0].SetActive(true);
			guns[1].SetActive(false);
			guns[2].SetActive(false);
			guns[3].SetActive(false);
			guns[4].SetActive(false);
		}
		if(GunCount == 1)
		{	
			guns[0].SetActive(false);
			guns[1].SetActive(true);
			guns[2].SetActive(false);
			guns[3].SetActive(false);
			guns[4].SetActive(false);
		}
		if(GunCount == 2)
		{	
			guns[0].SetActive(false);
			guns[1].SetActive(false);
			guns[2].SetActive(true);
			guns[3].SetActive(false);
			guns[4].SetActive(false);
		}
		if(GunCount == 3)
		{	
			guns[0].SetActive(false);
			guns[1].SetActive(false);
			guns[2].SetActive(false);
			guns[3].SetActive(true);
			guns[4].SetActive(false);
		}
		if(GunCount == 4)
		{	
			guns[0].SetActive(false);
			guns[1].SetActive(false);
			guns[2].SetActive(false);
			guns[3].SetActive(false);
			guns[4].SetActive(true);
		}
	}
	/// <summary>
	/// Handles shop buttons by string: next and Back (capital B) step GunCount, unlock opens the
	/// buying panel, purchase spends coins, and cancil closes the panels. The click sound plays
	/// before any action when Sound is 1.
	/// </summary>
	public void ButtonPressed(string s)
	{
		if(PlayerPrefs.GetInt ("Sound") == 1)
		{
			BtnClickSound.Play();
		}
		if(s =="next")
		{
			// GunCount is raised before clamping, so at 4 this briefly makes 5 and no branch below
			// matches until Update clamps it. This whole block runs only with sound on, and its
			// button settings last only until Update re-evaluates them next frame.
			GunCount = GunCount +1;
			if(PlayerPrefs.GetInt ("Sound") == 1)
			{
			if(GunCount == 0)
			{
				nextBtn.GetComponent<Button>().interactable = true; 
				PreviousBtn.GetComponent<Button>().interactable = false;
				unlockButton.SetActive(false);
				SelectButton.SetActive(true);	
				aud.Play();
				aud2.Stop();
				aud3.Stop();
				aud4.Stop();
				aud5.Stop();
			}
			if(GunCount == 1)
			{
				nextBtn.GetComponent<Button>().interactable = true; 
				PreviousBtn.GetComponent<Button>().interactable = true;
				unlockButton.SetActive(true);
				SelectButton.SetActive(false);
				aud.Stop();
				aud2.Play();
				aud3.Stop();
				aud4.Stop();
				aud5.Stop();
			}
			if(GunCount == 2)
			{
				nextBtn.GetComponent<Button>().interactable = true; 
				PreviousBtn.GetComponent<Button>().interactable = true;
				unlockButton.SetActive(true);
				SelectButton.SetActive(false);
				aud.Stop();
				aud2.Stop();
				aud3.Play();
				aud4.Stop();
				aud5.Stop();
			}
			if(GunCount == 3)
			{
				nextBtn.GetComponent<Button>().interactable = true; 
				PreviousBtn.GetComponent<Button>().interactable = true;
				unlockButton.SetActive(true);
				SelectButton.SetActive(false);
				aud.Stop();
				aud2.Stop();
				aud3.Stop();
				aud4.Play();
				aud5.Stop();
			}
			if(GunCount == 4)
			{
				nextBtn.GetComponent<Button>().interactable = false;
				PreviousBtn.GetComponent<Button>().interactable = true;
				unlockButton.SetActive(true);
				SelectButton.SetActive(false);
				aud.Stop();
				aud2.Stop();
				aud3.Stop();
				aud4.Stop();
				aud5.Play();
			}
			}
		}
		if(s =="Back")
		{
			// Same pattern for Back: a step below 0 gives -1, plays nothing, and Update clamps it
			// to 0.
			GunCount = GunCount -1;
			if(PlayerPrefs.GetInt ("Sound") == 1)
			{
				if(GunCount == 0)
				{
					aud.Play();
					aud2.Stop();
					aud3.Stop();
					aud4.Stop();
					aud5.Stop();
				}
				if(GunCount == 1)
				{
					aud.Stop();
					aud2.Play();
					aud3.Stop();
					aud4.Stop();
					aud5.Stop();
				}
				if(GunCount == 2)
				{
					aud.Stop();
					aud2.Stop();
					aud3.Play();
					aud4.Stop();
					aud5.Stop();
				}
				if(GunCount == 3)
				{
					aud.Stop();
					aud2.Stop();
					aud3.Stop();
					aud4.Play();
					aud5.Stop();
				}
				if(GunCount == 4)
				{
					aud.Stop();
					aud2.Stop();
					aud3.Stop();
					aud4.Stop();
					aud5.Play();
				}		
			}
		}

		if(s == "unlock")
		{
			// Shows the price text for the current gun, with only the matching unlockText entry
			// active.
			buyingpanle.SetActive(true);
			if(GunCount == 0)
			{
				unlockText[0].SetActive(true);
				unlockText[1].SetActive(false);
				unlockText[2].SetActive(false);
				unlockText[3].SetActive(false);
				unlockText[4].SetActive(false);
			}
			if(GunCount == 1)
			{
				unlockText[0].SetActive(false);
				unlockText[1].SetActive(true);
				unlockText[2].SetActive(false);
				unlockText[3].SetActive(false);
				unlockText[4].SetActive(false);
			}
			if(GunCount == 2)
			{
				unlockText[0].SetActive(false);
				unlockText[1].SetActive(false);
				unlockText[2].SetActive(true);
				unlockText[3].SetActive(false);
				unlockText[4].SetActive(false);
			}
			if(GunCount == 3)
			{
				unlockText[0].SetActive(false);
				unlockText[1].SetActive(false);
				unlockText[2].SetActive(false);
				unlockText[3].SetActive(true);
				unlockText[4].SetActive(false);
			}
			if(GunCount == 4)
			{
				unlockText[0].SetActive(false);
				unlockText[1].SetActive(false);
				unlockText[2].SetActive(false);
				unlockText[3].SetActive(false);
				unlockText[4].SetActive(true);
			}
		}
		// Prices are 0 for gun 0, then 2000, 5000, 7000 and 10000. On success the flag gunN is set
		// to N, the price is subtracted, and Save makes the purchase persist at once; for example,
		// 6000 coins buying gun 2 leaves 1000. With too few coins the not-buying panel opens
		// instead.
		if(s == "purchase")
		{
			if(GunCount == 0)
			{
				// For gun 0 the cost is 0, so Cash is written back unchanged. Its else branch
				// hides both panels instead of showing notbuyingpanel.
				if(PlayerPrefs.GetInt("Cash") >= 0)
				{
					PlayerPrefs.SetInt ("gun0",0);
					buyingpanle.SetActive(false);
					totalCash = PlayerPrefs.GetInt ("Cash");
					
					PlayerPrefs.SetInt ("Cash",totalCash);
					PlayerPrefs.Save();
				}
				else
				{
					notbuyingpanel.SetActive(false);
					unlockpanelAns.SetActive(false);
				}

			}
			if(GunCount == 1)
			{
				if(PlayerPrefs.GetInt("Cash") >= 2000)
				{
					PlayerPrefs.SetInt ("gun1",1);
					buyingpanle.SetActive(false);
					totalCash = PlayerPrefs.GetInt ("Cash");
					totalCash  = totalCash -2000;
					
					PlayerPrefs.SetInt ("Cash",totalCash);
					PlayerPrefs.Save();
				}
				else
				{
					notbuyingpanel.SetActive (true);
					unlockpanelAns.SetActive(false);
				}
			}
			if(GunCount == 2)
			{
				if(PlayerPrefs.GetInt("Cash") >= 5000)
				{
					PlayerPrefs.SetInt ("gun2",2);
					buyingpanle.SetActive(false);
					totalCash = PlayerPrefs.GetInt ("Cash");
					totalCash  = totalCash -5000;

					PlayerPrefs.SetInt ("Cash",totalCash);
					PlayerPrefs.Save();
				}
				else
				{
					notbuyingpanel.SetActive (true);
					unlockpanelAns.SetActive(false);
				}
			}
			if(GunCount == 3)
			{
				if(PlayerPrefs.GetInt("Cash") >= 7000)
				{
					PlayerPrefs.SetInt ("gun3",3);
					buyingpanle.SetActive(false);
					totalCash = PlayerPrefs.GetInt ("Cash");
					totalCash  = totalCash -7000;

					PlayerPrefs.SetInt ("Cash",totalCash);
					PlayerPrefs.Save();
				}
				else
				{
					notbuyingpanel.SetActive (true);
					unlockpanelAns.SetActive(false);
				}
			}
			if(GunCount == 4)
			{
				if(PlayerPrefs.GetInt("Cash") >= 10000)
				{				
					PlayerPrefs.SetInt ("gun4",4);
					buyingpanle.SetActive(false);
					totalCash = PlayerPrefs.GetInt ("Cash");
					totalCash  = totalCash - 10000;

					PlayerPrefs.SetInt ("Cash",totalCash);
					PlayerPrefs.Save();
				}
				else
				{
					notbuyingpanel.SetActive (true);
					unlockpanelAns.SetActive(false);
				}
			}
		}
		// cancil closes both the buying panel and the not-enough-coins panel.
		if(s == "cancil")
		{
			notbuyingpanel.SetActive(false);
			buyingpanle.SetActive(false);
		}
	}
}
