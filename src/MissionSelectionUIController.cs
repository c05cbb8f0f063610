/*
 * Runs the mission-selection screen. It starts music if enabled, asks the Admob object to show its
 * banner, reads the unlocked mission count from GameController, and opens or locks each mission
 * button. Choosing a mission stores it as SelectedMission, plays a click, loads level selection
 * and shows an interstitial through HZInterstitialAd. Home and Escape lead to the main menu.
 */
using UnityEngine;
using System.Collections;

public class MissionSelectionUIController : MonoBehaviour {
	
	public  AudioClip clickClip;
	public GameObject[] missionArray,TotalMissions;
	private int unlockedMissions=1;
	// Use this for initialization
	void Start () {
		if(Constants.isMusicOn())
			audio.Play();
		
		GameObject Admob = GameObject.FindGameObjectWithTag("Admob");
		if (Admob != null) {
			Admob.SendMessage ("ShowBanner");
		}
		unlockedMissions = Singleton<GameController>.Instance.getUnlockedMissions();
		StartCoroutine(InstantiateMissions());
	}

	IEnumerator InstantiateMissions(){
		
		Debug.Log("unlocked stages ");
		// The loop runs over the length of TotalMissions but indexes missionArray, so missionArray
		// needs at least that many entries. Mission index i opens when i < unlockedMissions, so a
		// count of 2 opens indices 0 and 1.
		for (int i = 0; i < TotalMissions.Length ; i++) {
			if(i<unlockedMissions){
				missionArray[i].collider.enabled = true;
				missionArray[i].GetComponent<MissionClick >().hideLock();
				missionArray[i].GetComponent<MissionClick >().showCollider();
			}
			
			else
				missionArray[i].GetComponent<MissionClick >().showLock();
			
		}
		
		yield return new WaitForSeconds(0.2f);
	}
	IEnumerator  waitforSound(int id){
		
		if(Constants.isSoundOn())
			audio.PlayOneShot(clickClip);
		yield return new WaitForSeconds(.15f);
		
		// Id 1 opens the store, 2 opens level selection with an interstitial, and 3 opens the main
		// menu.
		switch(id){
		case 1:
			Application.LoadLevel("Store");
			Resources.UnloadUnusedAssets();
			break;
		case 2:
			Application.LoadLevel("LevelSelection");
			Resources.UnloadUnusedAssets();
			HZInterstitialAd.show("default");
			break;
		case 3:
			Application.LoadLevel("MainMenu");
			Resources.UnloadUnusedAssets();
			break;
		}	
	}
	public void homePressed(){
		StartCoroutine (waitforSound (3));
	}
	public void MissionClicked(int mNo) {
		Singleton<GameController>.Instance.SelectedMission = mNo;
		StartCoroutine (waitforSound (2));
	}

	// Update is called once per frame
	void Update () {
		if( Input.GetKeyDown( KeyCode.Escape ) ){

			Application.LoadLevel("MainMenu");
			Resources.UnloadUnusedAssets();
		}
	}
}
