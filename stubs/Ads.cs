// Stand-ins for the ad services that the scripts call: no network, no ads; each counts the ads that it showed.
using System.Collections.Generic;

// Heyzap's interstitials: show shows an ad only after a fetch of that tag
public class HZInterstitialAd {
	static HashSet<string> fetched = new HashSet<string>();
	public static int shown;
	public static void fetch (string tag) { fetched.Add(tag); }
	public static void show (string tag) {
		if (fetched.Remove(tag)) shown++;
	}
}

namespace UnityEngine.Advertisements {
	// Unity Ads: ready once initialized
	public static class Advertisement {
		static bool initialized;
		public static int shown;
		public static void Initialize (string appId, bool testMode) { initialized = true; }
		public static bool isReady () { return initialized; }
		public static void Show () {
			if (initialized) shown++;
		}
	}
}

namespace com.example.googleplayplugin {
	// the Java Admob plug-in that AdmobInterstitial reaches through AndroidJavaObject:
	// an interstitial requested is loaded by the next check, then displayed
	public class playads {
		public static int shown;
		bool requested, loaded;
		public void playintads (string unitId) { requested = true; }
		public bool isInterstitialLoaded () {
			bool was = loaded;
			loaded = requested;
			return was;
		}
		public void displayInterstitial () {
			if (loaded) shown++;
		}
	}
}
