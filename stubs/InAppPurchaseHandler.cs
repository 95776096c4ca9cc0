// Stand-in for the in-app purchase handler and the store behind it: the store answers unpaid and
// nothing changes. Only a test's own call can make it pay (paid is visible to the tests alone); a paid
// purchase saves ADSUNLOCK = 1.
using UnityEngine;

public class InAppPurchaseHandler {
	public static InAppPurchaseHandler Instance = new InAppPurchaseHandler ();
	internal bool paid;

	public void BuyNoAds () {
		Engine.Print ("store: BuyNoAds " + (paid ? "paid" : "unpaid"));
		if (paid) {
			PlayerPrefs.SetInt ("ADSUNLOCK", 1);
			PlayerPrefs.Save ();
		}
	}
}
