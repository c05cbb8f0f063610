// Stand-ins for the two ad SDKs (AppTracker and Heyzap): ad services are not rebuilt, so these do
// nothing.
public static class AppTrackerAndroid {
	public static void startSession(string apiKey) { }
	public static void loadModule(string location) { }
	public static void loadModuleToCache(string location) { }
}

public static class HZInterstitialAd {
	public static void show(string tag) { }
}
