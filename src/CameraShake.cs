using UnityEngine;

/// <summary>
/// While enabled, shakes its object around where it stood; when disabled, puts it back.
/// </summary>
public class CameraShake : MonoBehaviour {

	public float shakeAmount = 5f;
	private Vector3 originalPos;

	void OnEnable () {
		originalPos = transform.localPosition;
	}

	void Update () {
		transform.localPosition = originalPos + new Vector3(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), 0);
	}

	void OnDisable () {
		transform.localPosition = originalPos;
	}
}
