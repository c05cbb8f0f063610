using UnityEngine;

/// <summary>
/// The main menu; its AudioSource plays the menu music, which the options panel stops and starts.
/// </summary>
public class MainMenuUiController : MonoBehaviour {

	void Start () {
		if(Constants.isMusicOn())
			audio.Play();
	}
}
