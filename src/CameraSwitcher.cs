using UnityEngine;

/// <summary>
/// Sent DoFade when the round starts: the view moves from the first camera to the helicopter's.
/// </summary>
public class CameraSwitcher : MonoBehaviour {

	public GameObject firstCam;
	public GameObject heliCam;

	void DoFade () {
		firstCam.SetActive(false);
		heliCam.SetActive(true);
	}
}
