using UnityEngine;

/// <summary>
/// Does Unity's part for each scene: makes the objects, components and inspector values that the
/// scene holds, and registers the builders for Application.LoadLevel.
/// </summary>
public static class Scenes {

	public static void Register() {
		Engine.scenes["MainMenu"] = MainMenu;
		Engine.scenes["MissionSelection"] = MissionSelection;
		Engine.scenes["LevelSelection"] = LevelSelection;
		Engine.scenes["PlayScene"] = PlayScene;
		Engine.scenes["Shooting"] = Shooting;
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
		GameObject g = new GameObject(name);
		g.tag = tag;
		if (parent != null)
			g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component {
		return Make(name, parent, active).AddComponent<T>();
	}

	static GameObject At(this GameObject g, float x, float y, float z) {
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static GameObject Box(this GameObject g, float x, float y, float z) {
		g.AddComponent<BoxCollider>().size = new Vector3(x, y, z);
		return g;
	}

	static void MainMenu() {
		Make<MainMenuUiController>("MainMenu").gameObject.AddComponent<AudioSource>();
		OptionsUIController options = Make<OptionsUIController>("Options");
		options.gameObject.AddComponent<AudioSource>();
		options.clickClip = new AudioClip();
		options.Music = Make<UISprite>("Music", options.gameObject);
		options.Sound = Make<UISprite>("Sound", options.gameObject);
		options.slider = Make<UISlider>("Slider", options.gameObject);
		options.slider.sliderValue = 0.5f;
	}

	static void MissionSelection() {
		MissionSelectionUIController menu = Make<MissionSelectionUIController>("MissionSelection");
		menu.gameObject.AddComponent<AudioSource>();
		menu.clickClip = new AudioClip();
		menu.missionArray = menu.TotalMissions = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			MissionClick mission = Make<MissionClick>("Mission" + (i + 1), menu.gameObject);
			mission.missionNo = i + 1;
			mission.gameObject.AddComponent<BoxCollider>().enabled = false;
			mission.lockImage = Make<UITexture>("Lock", mission.gameObject);
			menu.missionArray[i] = mission.gameObject;
		}
	}

	static void LevelSelection() {
		LevelUIController levels = Make<LevelUIController>("LevelSelection");
		levels.gameObject.AddComponent<AudioSource>();
		levels.clickClip = new AudioClip();
		levels.stagesArray = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			LevelClick stage = Make<LevelClick>("Level" + (i + 1), levels.gameObject);
			stage.levelNo = i + 1;
			stage.gameObject.AddComponent<BoxCollider>().enabled = false;
			stage.lockImage = Make<UITexture>("Lock", stage.gameObject);
			levels.stagesArray[i] = stage.gameObject;
		}
		levels.loadingPanel = Make("Loading", levels.gameObject, false);
		levels.descContr = Make<DescriptionUiController>("Description", levels.gameObject, false);
		levels.descContr.title = Make<UILabel>("Title", levels.descContr.gameObject);
		levels.descContr.description = Make<UILabel>("Text", levels.descContr.gameObject);
	}

	static void PlayScene() {
		SceneController scene = Make<SceneController>("Scene");
		scene.levelMetas = new LevelMetaGamePlay[2];
		for (int i = 0; i < 2; i++) {
			LevelMetaGamePlay level = Make<LevelMetaGamePlay>("Level" + (i + 1), scene.gameObject, false);
			level.levelTime = i == 0 ? 5 : 1;
			level.firstcamTransform = Make("FirstCamPlace", level.gameObject).At(0, 30, -50 - 50 * i).transform;
			level.target = Make("Fire", level.gameObject, true, "particle").At(20 * i, -10, 100).Box(20, 20, 20).transform;
			level.particles = new ParticleSystem[3];
			for (int p = 0; p < 3; p++)
				level.particles[p] = Make<ParticleSystem>("FireParticle" + (p + 1), level.target.gameObject, p == 0);
			scene.levelMetas[i] = level;
		}

		UIController ui = Make<UIController>("UI");
		ui.gameObject.AddComponent<AudioSource>();
		ui.water = new AudioClip();
		ui.gameTime = Make<UILabel>("Time", ui.gameObject);
		ui.rescuedPercentage = Make<UILabel>("Rescued", ui.gameObject);
		ui.startControlls = new[] { Make("FireButton", ui.gameObject), Make("PauseButton", ui.gameObject) };
		ui.gameOverHideControls = new[] { Make("Joystick", ui.gameObject) };
		ui.loading = Make("Loading", ui.gameObject);
		ui.tutorialRoot = Make("Tutorial", ui.gameObject);
		ui.tut1 = Make("Tut1", ui.tutorialRoot, false);
		ui.tut2 = Make("Tut2", ui.tutorialRoot, false);
		ui.easyTouch = Make("EasyTouch");
		scene.uiController = ui;
		scene.lbl = ui.gameTime;

		GameObject heli = Make("Heli").Box(4, 2, 6);
		heli.AddComponent<Rigidbody>();
		heli.AddComponent<AudioSource>();
		RandomForce crash = heli.AddComponent<RandomForce>();
		crash.blast = new AudioClip();
		crash.rotor = Make("Rotor", heli);
		crash.rotor2 = Make("Rotor2", heli);
		crash.fireParticle = Make("FireParticle", heli, false);
		crash.destroyerParticle = Make("DestroyerParticle", heli, false);
		HeliController helicopter = heli.AddComponent<HeliController>();
		helicopter.water = Make<ParticleSystem>("Water", heli);
		helicopter.water.enableEmission = false;
		helicopter.water.gameObject.AddComponent<WaterParticleCollision>();

		scene.firstCam = Make<Camera>("FirstCam").gameObject;
		CameraSwitcher switcher = Make<CameraSwitcher>("CameraSwitcher");
		switcher.firstCam = scene.firstCam;
		switcher.heliCam = Make<Camera>("HeliCam", null, false).gameObject;
		scene.cameraSwitcher = switcher.gameObject;
		Make("Ground", null, true, "Ground").At(0, -25, 0).Box(1000, 10, 1000);
		Make<GoogleAnalyticsV3>("GoogleAnalytics");
	}

	// The level's setting: 6 enemies, one every 2 s.
	static void Shooting() {
		EnemyController.TotalEnemyLive = 6;
		EnemyController.EnemyGenerateSpeed = 2;
		EnemyController enemies = Make<EnemyController>("Enemies");
		enemies.enemy_array = new GameObject[7];
		for (int i = 0; i < 7; i++) {
			GameObject enemy = Make("Enemy" + i, null, true, "ENEMY").Box(80, 80, 10);
			enemy.AddComponent<UISprite>();
			enemy.AddComponent<UISpriteAnimation>();
			enemy.AddComponent<CharacterMovement>();
			Make<UISlider>("Slider", enemy).sliderValue = 1;
			Engine.Prefab(enemy);
			enemies.enemy_array[i] = enemy;
		}
		enemies.bloodExplosion = Make("BloodExplosion");
		Engine.Prefab(enemies.bloodExplosion);
		for (int i = 0; i < 5; i++) {
			Make("EnemyLeft" + i, null, true, "EnemyLeft").At(-600, 100 * i, 0);
			Make("EnemyRight" + i, null, true, "EnemyRight").At(600, 100 * i, 0);
			Make("LeftAttach" + i, null, true, "EnemyOnLeftAttach").At(-300, 100 * i, 0);
			Make("RightAttach" + i, null, true, "EnemyOnRightAttach").At(300, 100 * i, 0);
		}

		GameObject mainCam = Make("Main Camera", null, true, "MainCamera").At(0, 0, -100);
		mainCam.AddComponent<Camera>();
		mainCam.AddComponent<CameraShake>().enabled = false;
		Firing gun = Make<Firing>("Gun");
		gun.gameObject.AddComponent<AudioSource>();
		gun.fireClip = new AudioClip();
		gun.stillCam = Make("StillCam").At(0, 0, -50).AddComponent<Camera>();
		gun.circleGameObj = Make("Sight").At(-300, 0, 0);
		gun.mazzleImg = Make("Muzzle", null, false);
		gun.enemyblood = Make("Blood");
		gun.enemyblood.AddComponent<UITexture>();
		Engine.Prefab(gun.enemyblood);

		PlayerController player = Make<PlayerController>("Player");
		player.camGameObjShake = mainCam;
		player.playerHalthLbl = Make("Health", player.gameObject);
		player.playerHalthLbl.AddComponent<UILabel>().text = "100";
		GamePopUp popup = Make<GamePopUp>("Popup", player.gameObject);
		popup.gameOverPanel = Make("GameOverPanel", popup.gameObject, false);
		player.ref_gamepopup = popup.gameObject;
	}
}
