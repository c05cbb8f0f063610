/*
 * Checks that GameController, reached through Singleton, is a single object named
 * -SingletonManager that survives a scene change. It also checks that ExecuteAfterCoroutine runs
 * its action only after the given coroutine ends, between 0.9 and 1.1 seconds for a one-second
 * wait.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class SingletonTests {
	bool finished, finishedFirst;

	IEnumerator Work() {
		yield return new WaitForSeconds(1f);
		finished = true;
	}

	[Fact]
	public void TheInstanceOutlivesLoadsAndRunsActionsAfterCoroutines() {
		Play.Load("MainMenu");
		GameController game = Singleton<GameController>.Instance;
		Assert.Same(game, GameController.Instance);
		Assert.Equal("-SingletonManager", game.gameObject.name);
		Application.LoadLevel("MissionSelection");
		Engine.Frame();
		Assert.Null(GameObject.Find("MainMenu"));
		Assert.True(game.gameObject != null);
		Assert.Same(game, GameController.Instance);

		bool ran = false;
		game.ExecuteAfterCoroutine(Work(), () => { ran = true; finishedFirst = finished; });
		Engine.Run(0.9f);
		Assert.False(ran);
		Engine.Run(0.2f);
		Assert.True(ran && finishedFirst);
	}
}
