// Stand-in for the Heyzap ads SDK (Heyzap): prints a line of each call.
using UnityEngine;

namespace Heyzap {

	public static class HeyzapAds {
		public static void Start (string publisherId, int options) {
			Engine.Print ("HeyzapAds.Start " + publisherId + " " + options);
		}
	}

	public static class HZInterstitialAd {
		public static void Fetch () {
			Engine.Print ("HZInterstitialAd.Fetch");
		}
	}
}
