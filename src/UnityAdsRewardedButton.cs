/*
 * Shows a Unity Ads rewarded video from the rewardedVideo placement when one is ready. A finished
 * view adds 500 to the saved Cash pref, while skipped or failed views are only logged.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsRewardedButton : MonoBehaviour {


	// Use this for initialization
	void Start () {
	}
	void OnEnable(){
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void ShowRewardedAd()
	{
		
		Debug.Log ("call shown.");
		// If the ad is not ready, nothing is shown and no callback fires.
		if (Advertisement.IsReady ("rewardedVideo")) {
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show ("rewardedVideo",options);
		}
	}
	void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			PlayerPrefs.SetInt ("Cash",(PlayerPrefs.GetInt ("Cash") + 500));
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}
}
