using UnityEngine;

/// <summary>
/// Lives on the singleton object for the whole run: what the player picked, the play scene's
/// controller, and the player's progress.
/// </summary>
public class GameController : Singleton<GameController> {
	
	public int SelectedMission = 1;
	public int SelectedLevel = 1;
	public SceneController sceneContoller;

	/// <summary>
	/// Progress is read from the prefs; with nothing stored only the first mission is open.
	/// </summary>
	public int getUnlockedMissions () {
		return PlayerPrefs.GetInt("unlockedMissions",1);
	}

	/// <summary>
	/// The open levels of the newest unlocked mission; 1 when nothing is stored.
	/// </summary>
	public int getUnlockedLevels () {
		return PlayerPrefs.GetInt("unlockedLevels",1);
	}
}
