/*
 * Drives the level-selection screen. On start it works out how many levels are open, unlocks or
 * locks each stage button, and plays menu music if music is enabled. Clicking a level inside the
 * open range stores it in GameController, asks the Admob object to hide its banner and show an
 * interstitial, shows the loading panel, and loads the play scene after the click sound. Back and
 * Escape both return to mission selection.
 */
using UnityEngine;
using System.Collections;

public class LevelUIController : MonoBehaviour {
	/// <summary>
	/// Number of open levels: stage index i is unlocked when i &lt; unlockedLevels, and level
	/// numbers 1..unlockedLevels can be entered.
	/// </summary>
	private int unlockedLevels=1 ;
	public GameObject[] stagesArray;
	public AudioClip clickClip;
	public GameObject loadingPanel;
	public DescriptionUiController descContr;
	// Use this for initialization
	void Start () {
		// A mission before the furthest unlocked one counts as fully cleared, so 100 opens every
		// stage button. Only the newest mission uses the stored level progress.
		if( Singleton<GameController>.Instance.SelectedMission < Singleton<GameController>.Instance.getUnlockedMissions()){
			unlockedLevels = 100;
		}
		else{
			unlockedLevels = Singleton<GameController>.Instance.getUnlockedLevels();
		}
		if(Constants.isMusicOn())
			audio.Play();
		StartCoroutine(InstantiateStages());
	}

	void Update () {

		if( Input.GetKeyDown( KeyCode.Escape ) )
		{
			Application.LoadLevel("MissionSelection");
			Resources.UnloadUnusedAssets();
		}
	}
	IEnumerator InstantiateStages(){

		
		Debug.Log("unlocked stages "+ unlockedLevels);
		for (int i = 0; i < stagesArray.Length; i++) {
			if(i<unlockedLevels){
				stagesArray[i].collider.enabled=true;
				stagesArray[i].GetComponent<LevelClick>().hideLock();
			}else
				stagesArray[i].GetComponent<LevelClick>().showLock();
			
		}
		
		yield return new WaitForSeconds(0.2f);
	}
	public void showLevelDescriptions(int stageId){
		descContr.gameObject.SetActive(true);
		descContr.setDescription("Good One!","Chaa chu gya hy");
	}
	public void LevelClicked(int lvlNumb){
		
		Debug.Log(lvlNumb);
		Debug.Log("unlockedStages "+unlockedLevels);
		// Level numbers are 1-based. With unlockedLevels 3, levels 1 to 3 go through and level 4
		// returns without loading.
		if(lvlNumb> unlockedLevels)
			return;
		Singleton<GameController>.Instance.SelectedLevel = lvlNumb;
		startClicked();
	}
	
	
	public void startClicked(){
		GameObject Admob = GameObject.FindGameObjectWithTag("Admob");
		if (Admob != null){
			Admob.SendMessage ("HideBanner");
			Admob.SendMessage("ShowInterstitial");
		}
		// Id 2 selects the PlayScene branch. The loading panel appears at once, while the scene
		// load waits 0.2 s for the click sound.
		StartCoroutine (waitforSound (2));
		loadingPanel.SetActive (true);

	}
	IEnumerator waitforSound(int id){

		
		if(Constants.isSoundOn())
			audio.PlayOneShot(clickClip);
		yield return new WaitForSeconds(0.2f);
		
		// 1 goes to mission selection, 2 starts gameplay and 3 opens the main menu; any other id
		// only plays the sound.
		switch(id){
		case 1:
			Application.LoadLevel("MissionSelection");
			Resources.UnloadUnusedAssets();
			break;
		case 2:
			Application.LoadLevel("PlayScene");
			Resources.UnloadUnusedAssets();
			break;
		case 3:
			Application.LoadLevel("MainMenu");
			Resources.UnloadUnusedAssets();
			break;
		}	
	}
	public void BackClicked(){
		StartCoroutine(waitforSound(1));
	}
}
