using UnityEngine;

/// <summary>
/// The popup that the shooting scene shows when the player's health runs out.
/// </summary>
public class GamePopUp : MonoBehaviour {

	public GameObject gameOverPanel;

	public void GameOver () {
		gameOverPanel.SetActive(true);
	}
}
