/*
 * Plays rounds of the fire-fighting scene. Each test picks a level on GameController, loads
 * PlayScene with chosen prefs, then runs the engine for spans of seconds or sends UI messages, and
 * checks objects, labels, time scale and the captured log. Most timing checks come in pairs, one
 * just before an event and one just after it, so the pair fixes when the event happens. For
 * example, the loading screen is gone somewhere between 1.9 and 2.1 seconds.
 */
using UnityEngine;
using Xunit;

public class FireFightingTests {
	/// <summary>
	/// Prefs that mark both tutorials as seen, so a round started with them runs without the
	/// tutorial pause.
	/// </summary>
	static readonly (string, int)[] TutorialsSeen = { ("tut1", 1), ("tut2", 1) };

	/// <summary>
	/// The level is set before the load so the scene reads it while it is built.
	/// </summary>
	static void Start(int level, params (string, int)[] prefs) {
		Play.Game.SelectedLevel = level;
		Play.Load("PlayScene", prefs);
	}

	static SceneController Scene { get { return Play.Find<SceneController>("Scene"); } }

	/// <summary>
	/// Gives null instead of throwing when the UI has no child of that name, so a test can assert
	/// that a panel is absent.
	/// </summary>
	static GameObject UnderUI(string name) { return GameObject.Find("UI").transform.FindChild(name)?.gameObject; }

	[Fact]
	public void TheRoundStartsWithTheSelectedLevelAndTheTutorials() {
		Start(2);
		// Levels count from 1 but are stored from index 0, so level 2 is levelMetas[1] and only
		// that entry is active.
		LevelMetaGamePlay level = Scene.levelMetas[1];
		Assert.True(level.gameObject.activeSelf);
		Assert.False(Scene.levelMetas[0].gameObject.activeSelf);
		Assert.Equal(60, Scene.totalTime);
		Assert.Same(level.target.gameObject, Play.Find<HeliController>("Heli").target);
		Assert.Equal(level.firstcamTransform.position.z, GameObject.Find("FirstCam").transform.position.z);

		Engine.Run(1.9f);
		Assert.NotNull(GameObject.Find("Loading"));
		Assert.Null(GameObject.Find("FireButton"));
		Engine.Run(0.2f);
		Assert.Null(GameObject.Find("Loading"));
		// By about 5.3 seconds the first camera has handed over to the helicopter camera, and the
		// clock of the 60-second round has started.
		Engine.Run(3.2f);
		Assert.NotNull(GameObject.Find("FireButton"));
		Assert.Null(GameObject.Find("FirstCam"));
		Assert.NotNull(GameObject.Find("HeliCam"));
		Assert.Equal(" 00:59", Play.Find<UILabel>("Time").text);

		// Two seconds later the first tutorial shows and stops time. Touch input stays off until
		// both tutorials are dismissed.
		Engine.Run(2f);
		Assert.NotNull(GameObject.Find("Tut1"));
		Assert.Equal(0, Time.timeScale);
		Assert.Null(GameObject.Find("EasyTouch"));
		GameObject.Find("UI").SendMessage("tutorial1pressed");
		Assert.Null(GameObject.Find("Tut1"));
		Assert.NotNull(GameObject.Find("Tut2"));
		GameObject.Find("UI").SendMessage("tutorial2pressed");
		// Time scale and touch input are back only one frame after the second press.
		Engine.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(GameObject.Find("EasyTouch"));
		Assert.Null(GameObject.Find("Tutorial"));
	}

	[Fact]
	public void NoTutorialShowsOnceBothAreSeen() {
		Start(1, TutorialsSeen);
		Engine.Run(7.2f);
		Assert.Null(GameObject.Find("Tutorial"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SprayingPutsOutTheFire() {
		Start(1, TutorialsSeen);
		// Spraying for one second after the intro raises rescued to about 1 percent. Releasing
		// stops it, so one more second leaves it the same.
		Engine.Run(5.2f);
		GameObject.Find("UI").SendMessage("FirePessed");
		Engine.Run(1f);
		Assert.Equal(1f, Scene.rescued, 1);
		Assert.Equal("1 %", Play.Find<UILabel>("Rescued").text);
		GameObject.Find("UI").SendMessage("FireReleased");
		Engine.Run(1f);
		Assert.Equal(1f, Scene.rescued, 1);

		// Starting just under 100 lets a moment's spray finish the level. The log entry then ends
		// with the level number, 1 here.
		Scene.rescued = 99.9f;
		GameObject.Find("UI").SendMessage("FirePessed");
		Engine.Run(0.2f);
		Assert.NotNull(UnderUI("LevelComplete(Clone)"));
		Assert.Contains("LevelStatus/Completed//1", Play.Log.ToString());
	}

	[Fact]
	public void TheFireStepsDownAtEachThreshold() {
		Start(1);
		ParticleSystem[] fire = Scene.currentLevelsMeta.particles;
		// From 49.97, two increments reach 50. The first stays below and leaves fire[1] hidden,
		// and the second stops fire[0] and shows fire[1]. So one increment lies between 0.015 and
		// 0.03. The next fire steps come at 80 and 95.
		Scene.rescued = 49.97f;
		Scene.incrementRescued();
		Assert.False(fire[1].gameObject.activeSelf);
		Scene.incrementRescued();
		Assert.False(fire[0].enableEmission || fire[0].loop);
		Assert.True(fire[1].gameObject.activeSelf);
		Scene.rescued = 79.99f;
		Scene.incrementRescued();
		Assert.False(fire[1].enableEmission);
		Assert.True(fire[2].gameObject.activeSelf && fire[2].enableEmission);
		Scene.rescued = 94.99f;
		Scene.incrementRescued();
		Assert.False(fire[2].enableEmission);
	}

	/// <summary>
	/// 125 seconds shows as 02:05. Under a minute, the label gets a leading space, as in " 00:45".
	/// </summary>
	[Theory]
	[InlineData(125, "02:05")]
	[InlineData(45, " 00:45")]
	[InlineData(9, " 00:09")]
	public void TheTimeLabelShowsMinutesAndSeconds(float remaining, string shown) {
		Start(1);
		Scene.remainingTime = remaining;
		Scene.showTime();
		Assert.Equal(shown, Play.Find<UILabel>("Time").text);
	}

	[Fact]
	public void TheRoundIsLostWhenTimeRunsOut() {
		// Level 2's 60-second round starts about 5 seconds in, so it runs out between 64.9 and
		// 65.1 seconds. The label then reads zero and the failure is logged with level 2.
		Start(2, TutorialsSeen);
		Engine.Run(64.9f);
		Assert.Null(UnderUI("GameOver(Clone)"));
		Engine.Run(0.2f);
		Assert.Equal(" 00:00", Play.Find<UILabel>("Time").text);
		Assert.NotNull(UnderUI("GameOver(Clone)"));
		Assert.Contains("LevelStatus/Failed//2", Play.Log.ToString());
	}

	[Fact]
	public void PausingStopsTime() {
		Start(1);
		GameObject.Find("UI").SendMessage("ShowPauseUI");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(UnderUI("PauseUI(Clone)"));
	}

	[Fact]
	public void TheHelicopterCrashesAndTheRoundIsLost() {
		Start(1, TutorialsSeen);
		// After the hit, the joystick goes at once and the helicopter falls below -10 with one
		// crash sound. The rotors come off and burn between 2.9 and 3.1 seconds, are gone by 4.1,
		// and game over shows between 6.1 and 6.4.
		Engine.Run(5.2f);
		GameObject heli = GameObject.Find("Heli");
		heli.SendMessage("AddForce");
		Assert.Null(GameObject.Find("Joystick"));
		Engine.Run(2.9f);
		Assert.True(heli.transform.position.y < -10);
		Assert.Equal(1, heli.GetComponent<AudioSource>().oneShots);
		Assert.Null(GameObject.Find("FireParticle"));
		Engine.Run(0.2f);
		Assert.Null(GameObject.Find("Rotor").transform.parent);
		Assert.NotNull(GameObject.Find("FireParticle"));
		Assert.NotNull(GameObject.Find("DestroyerParticle"));
		Engine.Run(1f);
		Assert.Null(GameObject.Find("Rotor"));
		Assert.Null(GameObject.Find("Rotor2"));
		Engine.Run(2f);
		Assert.Null(UnderUI("GameOver(Clone)"));
		Engine.Run(0.3f);
		Assert.NotNull(UnderUI("GameOver(Clone)"));
	}

	[Fact]
	public void GameOverComesOnceWhenTheCrashTimerAndLandingBothCome() {
		Start(1, TutorialsSeen);
		// The ground is moved far down so that the crash timer and the landing both come. Even
		// then, only one failure is logged and the crash sound plays once.
		GameObject.Find("Ground").transform.position = new Vector3(0, -255, 0);
		GameObject.Find("Heli").SendMessage("AddForce");
		Engine.Run(15f);
		Assert.Equal(1, Play.Find<AudioSource>("Heli").oneShots);
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Play.Log.ToString(), "LevelStatus/Failed"));
	}
}
