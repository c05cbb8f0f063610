/*
 * Loads the menu scenes with chosen unlock and option prefs. The tests check which buttons are
 * open, what a click stores on GameController, and which scene follows after the short delay a
 * button waits. A button counts as open only when its collider takes clicks and its Lock texture
 * is hidden. Escape, home and back each lead one scene up: MainMenu from mission selection, and
 * mission selection from level selection.
 */
using UnityEngine;
using Xunit;

public class MenuTests {

	/// <summary>
	/// Throws if the button or its Lock child is missing.
	/// </summary>
	static bool Locked(string button) {
		return GameObject.Find(button).transform.FindChild("Lock").GetComponent<UITexture>().enabled;
	}

	static bool Open(string button) {
		return GameObject.Find(button).collider.enabled && !Locked(button);
	}

	[Fact]
	public void MissionSelectionOpensTheUnlockedMissionsAndLoadsTheChosenOne() {
		// With two missions unlocked, buttons 1 and 2 are open, and Mission3 takes no clicks and
		// shows its lock.
		Play.Load("MissionSelection", ("unlockedMissions", 2));
		Assert.True(Play.Find<AudioSource>("MissionSelection").isPlaying);
		Assert.True(Open("Mission1") && Open("Mission2"));
		Assert.False(GameObject.Find("Mission3").collider.enabled);
		Assert.True(Locked("Mission3"));

		// The choice is stored at once, but the scene changes between 0.14 and 0.18 seconds later.
		GameObject.Find("Mission2").SendMessage("ItemClick");
		Assert.Equal(2, Play.Game.SelectedMission);
		Engine.Run(0.14f);
		Assert.Equal("MissionSelection", Application.loadedLevelName);
		Engine.Run(0.04f);
		Assert.Equal("LevelSelection", Application.loadedLevelName);

		Play.Load("MissionSelection");
		GameObject.Find("MissionSelection").SendMessage("homePressed");
		Engine.Run(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Play.Load("MissionSelection");
		// Escape has loaded MainMenu by the time Engine.Key returns, with no span of seconds run
		// in between.
		Engine.Key(KeyCode.Escape);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionOpensTheUnlockedStagesAndLoadsAnOpenOne() {
		Play.Game.SelectedMission = 2;
		Play.Game.SelectedLevel = 1;
		// In the newest unlocked mission, three unlocked levels open stages 1 to 3 and leave 4 and
		// 5 locked.
		Play.Load("LevelSelection", ("unlockedMissions", 2), ("unlockedLevels", 3));
		Assert.True(Open("Level1") && Open("Level3"));
		Assert.True(Locked("Level4") && Locked("Level5"));
		Assert.False(GameObject.Find("Level4").collider.enabled);

		// Clicking a locked stage keeps SelectedLevel at 1 and shows no loading screen. An open
		// stage stores its number, shows Loading and reaches PlayScene within 0.22 seconds.
		GameObject.Find("Level5").SendMessage("ItemClick");
		Engine.Run(0.3f);
		Assert.Equal(1, Play.Game.SelectedLevel);
		Assert.Null(GameObject.Find("Loading"));

		GameObject.Find("Level2").SendMessage("ItemClick");
		Assert.Equal(2, Play.Game.SelectedLevel);
		Assert.NotNull(GameObject.Find("Loading"));
		Engine.Run(0.22f);
		Assert.Equal("PlayScene", Application.loadedLevelName);

		Play.Load("LevelSelection");
		GameObject.Find("LevelSelection").SendMessage("showLevelDescriptions", 1);
		Assert.Equal("Good One!", Play.Find<UILabel>("Title").text);
		Assert.NotEmpty(Play.Find<UILabel>("Text").text);
		GameObject.Find("LevelSelection").SendMessage("BackClicked");
		Engine.Run(0.22f);
		Assert.Equal("MissionSelection", Application.loadedLevelName);
		Play.Load("LevelSelection");
		Engine.Key(KeyCode.Escape);
		Assert.Equal("MissionSelection", Application.loadedLevelName);
	}

	[Fact]
	public void AnOlderMissionHasEveryStageOpen() {
		Play.Game.SelectedMission = 1;
		// Mission 1 is below the two unlocked missions, so its Level5 is open even though only one
		// level is unlocked.
		Play.Load("LevelSelection", ("unlockedMissions", 2), ("unlockedLevels", 1));
		Assert.True(Open("Level5"));
	}

	[Fact]
	public void TheOptionsPanelFlipsAndStoresTheSettings() {
		// Loading the menu with no prefs stores music as 0 and shows it on, so 0 means on.
		// MusicClicked flips the sprite, the menu music and isMusicOn together.
		Play.Load("MainMenu");
		UISprite music = Play.Find<UISprite>("Music"), sound = Play.Find<UISprite>("Sound");
		AudioSource menuMusic = Play.Find<AudioSource>("MainMenu");
		Assert.Equal("btnOn", music.spriteName);
		Assert.Equal(0, PlayerPrefs.GetInt("music", -1));
		Assert.True(menuMusic.isPlaying);

		GameObject.Find("Options").SendMessage("MusicClicked");
		Assert.Equal("btnOff", music.spriteName);
		Assert.False(Constants.isMusicOn() || menuMusic.isPlaying);
		GameObject.Find("Options").SendMessage("MusicClicked");
		Assert.True(Constants.isMusicOn() && menuMusic.isPlaying);
		Assert.Equal("btnOn", music.spriteName);

		GameObject.Find("Options").SendMessage("SoundClicked");
		Assert.Equal("btnOff", sound.spriteName);
		Assert.False(Constants.isSoundOn());

		// The slider's value, 0.5 here, is stored as the sensitivity float.
		GameObject.Find("Options").SendMessage("OnSliderChange");
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("sensitivity"));

		// The options panel closes between 0.08 and 0.12 seconds after Back.
		GameObject.Find("Options").SendMessage("BackPressed");
		Engine.Run(0.08f);
		Assert.NotNull(GameObject.Find("Options"));
		Engine.Run(0.04f);
		Assert.Null(GameObject.Find("Options"));
	}

	[Fact]
	public void StoredSettingsShowAtStart() {
		// A stored music value of 1 means off, so the menu starts silent. Sound has no stored
		// value and shows on.
		Play.Load("MainMenu", ("music", 1));
		Assert.Equal("btnOff", Play.Find<UISprite>("Music").spriteName);
		Assert.False(Play.Find<AudioSource>("MainMenu").isPlaying);
		Assert.Equal("btnOn", Play.Find<UISprite>("Sound").spriteName);
	}
}
