using UnityEngine;

/// <summary>
/// Points the helicopter's water at the level's target and sprays only while the fire button is
/// held.
/// </summary>
public class HeliController : MonoBehaviour {

	public GameObject target;
	public bool isFireOn;
	public ParticleSystem water;

	void Update () {
		water.transform.LookAt(target.transform);
		water.enableEmission = isFireOn;
	}
}
