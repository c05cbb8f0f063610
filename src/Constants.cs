using UnityEngine;

/// <summary>
/// The music and sound settings, kept in the prefs "music" and "sound": 0 is on, 1 is off, and a
/// missing key is on.
/// </summary>
public class Constants {

	public static bool isMusicOn () {
		return PlayerPrefs.GetInt("music",0) == 0;
	}

	public static bool isSoundOn () {
		return PlayerPrefs.GetInt("sound",0) == 0;
	}

	public static void setMusic (int value) {
		PlayerPrefs.SetInt("music",value);
	}

	public static void setSound (int value) {
		PlayerPrefs.SetInt("sound",value);
	}
}
