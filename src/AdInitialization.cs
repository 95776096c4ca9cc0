/*
 * Unless the ADSUNLOCK preference is nonzero, this starts the banner and interstitial ad providers
 * when the scene wakes, and after six seconds it loads the next scene in build order.
 */
using UnityEngine;
using admob;
using Heyzap;
using ChartboostSDK;


public class AdInitialization : MonoBehaviour {

	public static bool SplAdmob = false;

	void Awake()
	{
		// Invoke counts scaled time, so a zero scale left by an earlier scene would stop the
		// delayed load.
		Time.timeScale = 1;
		SplAdmob = false;

		Invoke ("ShowNextLevel", 6f);

		// A missing key reads as 0, so ads run until the flag is saved as nonzero.
		if (PlayerPrefs.GetInt ("ADSUNLOCK") == 0) {
			Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
			Admob.Instance().showBannerRelative(AdSize.SmartBanner, AdPosition.TOP_CENTER, 0, "defaultBanner");

			UnityEngine.Advertisements.Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");

			HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
			HZInterstitialAd.Fetch ();

			Chartboost.cacheInterstitial(CBLocation.GameOver);
			Chartboost.cacheInterstitial(CBLocation.HomeScreen);
			Chartboost.cacheInterstitial(CBLocation.MainMenu);
			Chartboost.cacheInterstitial(CBLocation.LevelComplete);
			Chartboost.cacheInterstitial(CBLocation.Pause);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void ShowNextLevel()
	{
		// For example, from build index 2 this loads index 3.
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	void ShowInterstitial()
	{
		if (Admob.Instance().isInterstitialReady()) {
			SplAdmob=true;
		}

	}
}
