using UnityEngine;
using Xunit;

public class MenuTests {

	static bool Locked(string button) {
		return Play.Find(button).transform.FindChild("Lock").GetComponent<UITexture>().enabled;
	}

	static bool Open(string button) {
		return Play.Find(button).collider.enabled && !Locked(button);
	}

	[Fact]
	public void MissionSelectionOpensTheUnlockedMissionsAndLoadsTheChosenOne() {
		Play.Load("MissionSelection", ("unlockedMissions", 2));
		Assert.True(Play.Find<AudioSource>("MissionSelection").isPlaying);
		Assert.True(Open("Mission1") && Open("Mission2"));
		Assert.False(Play.Find("Mission3").collider.enabled);
		Assert.True(Locked("Mission3"));

		Play.Find("Mission2").SendMessage("ItemClick");
		Assert.Equal(2, Play.Game.SelectedMission);
		Engine.Run(0.14f);
		Assert.Equal("MissionSelection", Application.loadedLevelName);
		Engine.Run(0.04f);
		Assert.Equal("LevelSelection", Application.loadedLevelName);

		Play.Load("MissionSelection");
		Play.Find("MissionSelection").SendMessage("homePressed");
		Engine.Run(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Play.Load("MissionSelection");
		Engine.Key(KeyCode.Escape);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionOpensTheUnlockedStagesAndLoadsAnOpenOne() {
		Play.Game.SelectedMission = 2;
		Play.Game.SelectedLevel = 1;
		Play.Load("LevelSelection", ("unlockedMissions", 2), ("unlockedLevels", 3));
		Assert.True(Open("Level1") && Open("Level3"));
		Assert.True(Locked("Level4") && Locked("Level5"));
		Assert.False(Play.Find("Level4").collider.enabled);

		Play.Find("Level5").SendMessage("ItemClick");
		Engine.Run(0.3f);
		Assert.Equal(1, Play.Game.SelectedLevel);
		Assert.Null(Play.Find("Loading"));

		Play.Find("Level2").SendMessage("ItemClick");
		Assert.Equal(2, Play.Game.SelectedLevel);
		Assert.NotNull(Play.Find("Loading"));
		Engine.Run(0.22f);
		Assert.Equal("PlayScene", Application.loadedLevelName);

		Play.Load("LevelSelection");
		Play.Find("LevelSelection").SendMessage("showLevelDescriptions", 1);
		Assert.Equal("Good One!", Play.Find<UILabel>("Title").text);
		Assert.NotEmpty(Play.Find<UILabel>("Text").text);
		Play.Find("LevelSelection").SendMessage("BackClicked");
		Engine.Run(0.22f);
		Assert.Equal("MissionSelection", Application.loadedLevelName);
		Play.Load("LevelSelection");
		Engine.Key(KeyCode.Escape);
		Assert.Equal("MissionSelection", Application.loadedLevelName);
	}

	[Fact]
	public void AnOlderMissionHasEveryStageOpen() {
		Play.Game.SelectedMission = 1;
		Play.Load("LevelSelection", ("unlockedMissions", 2), ("unlockedLevels", 1));
		Assert.True(Open("Level5"));
	}

	[Fact]
	public void TheOptionsPanelFlipsAndStoresTheSettings() {
		Play.Load("MainMenu");
		UISprite music = Play.Find<UISprite>("Music"), sound = Play.Find<UISprite>("Sound");
		AudioSource menuMusic = Play.Find<AudioSource>("MainMenu");
		Assert.Equal("btnOn", music.spriteName);
		Assert.Equal(0, PlayerPrefs.GetInt("music", -1));
		Assert.True(menuMusic.isPlaying);

		Play.Find("Options").SendMessage("MusicClicked");
		Assert.Equal("btnOff", music.spriteName);
		Assert.False(Constants.isMusicOn() || menuMusic.isPlaying);
		Play.Find("Options").SendMessage("MusicClicked");
		Assert.True(Constants.isMusicOn() && menuMusic.isPlaying);
		Assert.Equal("btnOn", music.spriteName);

		Play.Find("Options").SendMessage("SoundClicked");
		Assert.Equal("btnOff", sound.spriteName);
		Assert.False(Constants.isSoundOn());

		Play.Find("Options").SendMessage("OnSliderChange");
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("sensitivity"));

		Play.Find("Options").SendMessage("BackPressed");
		Engine.Run(0.08f);
		Assert.NotNull(Play.Find("Options"));
		Engine.Run(0.04f);
		Assert.Null(Play.Find("Options"));
	}

	[Fact]
	public void StoredSettingsShowAtStart() {
		Play.Load("MainMenu", ("music", 1));
		Assert.Equal("btnOff", Play.Find<UISprite>("Music").spriteName);
		Assert.False(Play.Find<AudioSource>("MainMenu").isPlaying);
		Assert.Equal("btnOn", Play.Find<UISprite>("Sound").spriteName);
	}
}
