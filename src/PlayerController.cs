/*
 * Tracks player health from 100, taking random damage per hit, updating the label, copying the
 * value into the static PlayerTotalHealth and briefly shaking the camera with a vibration.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	
	#region Public Variable
	
	public GameObject camGameObjShake;
	public GameObject ref_gamepopup;
	public GameObject playerHalthLbl;
	public int attachDemage=2;
	
	#endregion
	
	#region Private Variable
	
	public static int PlayerTotalHealth;
	int TotalHealth;
	
	#endregion
	
	#region Default Methods
	
	// Use this for initialization
	void Start () {
		TotalHealth = 100;
	}
	
	#endregion
	
	#region Public Methods
	
	public void PlayerHealth()
	{
		// Integer Random.Range excludes the upper bound, so each hit removes 5 to 9, and 100 minus
		// 7 leaves 93.
		attachDemage = Random.Range(5,10);
		TotalHealth = TotalHealth - attachDemage;

		// Game over triggers only below zero, so a hit leaving exactly 0 takes the else branch and
		// shows 0.
		if(TotalHealth < 0)
		{
			ref_gamepopup.GetComponent<GamePopUp>().GameOver();
			TotalHealth=0;
			PlayerTotalHealth = TotalHealth;
		}
		else
		{
			playerHalthLbl.GetComponent<UILabel>().text = TotalHealth.ToString();

			PlayerTotalHealth = TotalHealth;
		}

		Enable_Cam();
	}

	/// <summary>
	/// Keeps the shake on for 0.15 seconds.
	/// </summary>
	void Enable_Cam(){
		camGameObjShake.GetComponent<CameraShake>().enabled = true;
		Handheld.Vibrate ();
		Invoke ("Disable_Cam",0.15f);
	}
	
	void Disable_Cam(){
		camGameObjShake.GetComponent<CameraShake>().enabled = false;
	}
	
	#endregion
}
