/*
 * Runs the Shooting scene for a chosen mission and level. The tests check the enemy waves, which
 * pair of enemy kinds each level band sends, what the gun does to the enemy in the sight, and the
 * damage that enemies at their places deal. Enemies are read in hierarchy order. Health checks use
 * ranges because the damage varies from hit to hit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShootingTests {

	static void Start(int mission, int level) {
		Play.Game.SelectedMission = mission;
		Play.Game.SelectedLevel = level;
		Play.Load("Shooting");
	}

	static GameObject[] Enemies() {
		// Only children tagged ENEMY count, so other objects under Enemies are left out.
		return GameObject.Find("Enemies").transform.Cast<Transform>().Select(t => t.gameObject).Where(g => g.tag == "ENEMY").ToArray();
	}

	[Fact]
	public void EnemiesComeInWavesFromBothSides() {
		Start(1, 1);
		// One enemy is out by 1.9 seconds and six by 13.9, and no more come in the next 4 seconds.
		Engine.Run(1.9f);
		Assert.Single(Enemies());
		Engine.Run(12f);
		GameObject[] enemies = Enemies();
		Assert.Equal(6, enemies.Length);
		// The enemies alternate between Enemy1 and Enemy0, with depth falling from 15. The first
		// five take LeftAttach0 to LeftAttach4 with a mirrored x scale of -1, and the sixth takes
		// RightAttach0.
		for (int i = 0; i < 6; i++) {
			Assert.Equal(15 - i, enemies[i].GetComponent<UISprite>().depth);
			Assert.Equal(i % 2 == 0 ? "Enemy1(Clone)" : "Enemy0(Clone)", enemies[i].name);
			Assert.Equal(i < 5 ? -1 : 1, enemies[i].transform.localScale.x);
			string place = i < 5 ? "LeftAttach" + i : "RightAttach0";
			Assert.Same(GameObject.Find(place).transform, enemies[i].GetComponent<CharacterMovement>().target);
			Assert.Equal(GameObject.Find(place).transform.position.x, enemies[i].transform.position.x, 2);
		}
		Assert.True(enemies[0].transform.FindChild("Slider").localScale.x < 0);
		Engine.Run(4f);
		Assert.Equal(6, Enemies().Length);
	}

	/// <summary>
	/// Each row gives a mission, a level from one band, and the two enemies expected by 2.1
	/// seconds.
	/// </summary>
	[Theory]
	[InlineData(1, 3, "Enemy1", "Enemy0")]
	[InlineData(1, 7, "Enemy3", "Enemy2")]
	[InlineData(1, 12, "Enemy5", "Enemy4")]
	[InlineData(2, 3, "Enemy1", "Enemy6")]
	[InlineData(2, 7, "Enemy3", "Enemy5")]
	[InlineData(2, 12, "Enemy5", "Enemy2")]
	public void EachMissionAndLevelBandHasItsPairOfEnemies(int mission, int level, string first, string second) {
		Start(mission, level);
		Engine.Run(2.1f);
		Assert.Equal(new[] { first + "(Clone)", second + "(Clone)" }, Enemies().Select(e => e.name));
	}

	[Fact]
	public void ShootingWoundsThenKillsTheEnemyInTheSight() {
		Start(1, 1);
		Engine.Run(3.2f);
		GameObject enemy = Enemies()[0];
		// One shot from the F key flashes the muzzle and plays the gun sound once. It also halves
		// the enemy's health slider and adds blood at depth 16, one above the enemy's 15.
		Engine.Key(KeyCode.F);
		Assert.NotNull(GameObject.Find("Muzzle"));
		Assert.Equal(1, Play.Find<AudioSource>("Gun").oneShots);
		Assert.Equal(0.5f, enemy.transform.FindChild("Slider").GetComponent<UISlider>().sliderValue);
		Assert.Equal(16, enemy.transform.FindChild("Blood(Clone)").GetComponent<UITexture>().depth);
		Engine.Run(0.12f);
		Assert.Null(GameObject.Find("Muzzle"));
		Engine.Run(1f);
		Assert.Null(enemy.transform.FindChild("Blood(Clone)"));

		// A second shot kills the enemy, so one frame later it compares equal to null and a blood
		// burst sits at x = -300.
		GameObject.Find("Gun").SendMessage("Fire_Btn_Pressed");
		Engine.Frame();
		Assert.True(enemy == null);
		Assert.Equal(-300, GameObject.Find("BloodExplosion(Clone)").transform.position.x);
		GameObject[] left = Enemies();

		// With its target gone, a shot hits no one: the same enemies stay, all at full health.
		GameObject.Find("Gun").SendMessage("Fire_Btn_Pressed");
		Engine.Frame();
		Assert.Equal(left, Enemies());
		Assert.All(left, e => Assert.Equal(1f, e.transform.FindChild("Slider").GetComponent<UISlider>().sliderValue));
	}

	[Fact]
	public void BloodGoesWithAnEnemyThatDiesWithinTheSecond() {
		Start(1, 1);
		Engine.Run(3.2f);
		// Two quick shots kill the enemy before its blood is removed. The blood must go with it,
		// and the later removal must log no exception.
		Engine.Key(KeyCode.F);
		Engine.Key(KeyCode.F);
		Assert.Null(GameObject.Find("Blood(Clone)"));
		Engine.Run(1.2f);
		Assert.DoesNotContain("Exception", Play.Log.ToString());
	}

	[Fact]
	public void EnemiesAtTheirPlacesHitThePlayerUntilGameOver() {
		Start(1, 1);
		// The frame after the first hits, the camera shakes. The shake ends within 0.16 seconds
		// and puts the camera back at x 0, z -100.
		Engine.Run(3.1f);
		UILabel health = Play.Find<UILabel>("Health");
		int left = int.Parse(health.text);
		Assert.InRange(left, 91, 95);
		CameraShake shake = Play.Find<CameraShake>("Main Camera");
		Engine.Frame();
		Assert.True(shake.enabled);
		Engine.Run(0.16f);
		Assert.False(shake.enabled);
		Assert.Equal(-100, shake.transform.position.z);
		Assert.Equal(0, shake.transform.position.x);
		Engine.Run(1f);
		Assert.InRange(int.Parse(health.text), left - 9, left - 5);
		Engine.Run(20f);
		Assert.NotNull(GameObject.Find("GameOverPanel"));
	}

	[Fact]
	public void ThePlayerFallsBetweenTheTwelfthAndTheTwentyFirstHit() {
		Start(1, 1);
		PlayerController player = Play.Find<PlayerController>("Player");
		int hits = 0;
		// Each call deals one hit without waiting for enemies, so the count reflects the damage
		// range alone.
		while (GameObject.Find("GameOverPanel") == null) {
			player.PlayerHealth();
			hits++;
		}
		Assert.InRange(hits, 12, 21);
	}
}
