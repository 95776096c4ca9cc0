// Stand-in for the Chartboost ads SDK (ChartboostSDK): prints a line of each call.
using UnityEngine;

namespace ChartboostSDK {

	public enum CBLocation {
		GameOver,
		HomeScreen,
		MainMenu,
		LevelComplete,
		Pause
	}

	public static class Chartboost {
		public static void cacheInterstitial (CBLocation location) {
			Engine.Print ("Chartboost.cacheInterstitial " + location);
		}
	}
}
