// Stand-in for the AdMob plug-in (admob): prints a line of each call; the interstitial is ready once
// initAdmob was called.
using UnityEngine;

namespace admob {

	public enum AdSize {
		SmartBanner
	}

	public enum AdPosition {
		TOP_CENTER
	}

	public class Admob {
		static Admob instance = new Admob ();
		internal bool initialized;

		public static Admob Instance () {
			return instance;
		}

		public void initAdmob (string bannerId, string interstitialId) {
			Engine.Print ("Admob.initAdmob " + bannerId + " " + interstitialId);
			initialized = true;
		}

		public void showBannerRelative (AdSize size, AdPosition position, int marginY, string instanceName) {
			Engine.Print ("Admob.showBannerRelative " + size + " " + position + " " + marginY + " " + instanceName);
		}

		public bool isInterstitialReady () {
			return initialized;
		}

		public void showInterstitial () {
			Engine.Print ("Admob.showInterstitial");
		}
	}
}
