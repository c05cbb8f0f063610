/*
 * Manages the gameplay HUD. It hides the start controls until SceneController shows them, prints
 * the time and the rescue percentage, and drives the fire button by setting the helicopter's
 * isFireOn and playing or pausing the water sound. It also steps through two tutorial cards. The
 * pause, game-over and level-complete screens are loaded from Resources and parented under this
 * object. On Android, unless ads were bought, AppTracker's inapp module is cached and shown.
 */
using UnityEngine;

public class UIController : MonoBehaviour {
	HeliController controller ;
	/// <summary>
	/// Grows by 0.02 each frame while isFireOn is set, so it tracks frames of spraying rather than
	/// seconds.
	/// </summary>
	float totalSprayedQuantity = 0;
	public UILabel gameTime;
	public UILabel rescuedPercentage;
	public GameObject[] startControlls;
	public GameObject[] gameOverHideControls;
	public GameObject loading;
	public AudioClip water;
	public GameObject tut1;
	public GameObject tut2;
	public GameObject tutorialRoot;
	public GameObject easyTouch;

	void Start () {
		controller = FindObjectOfType<HeliController>();
		HideControls();
		// A stored AddsBought of 0, which is also the default when the key is absent, means ads
		// are still enabled.
		int addsBought = PlayerPrefs.GetInt("AddsBought",0);
		if(addsBought == 0 && Application.platform == RuntimePlatform.Android)
		{
			AppTrackerAndroid.startSession( "YOUR_APPTRACKER_API_KEY" );
			AppTrackerAndroid.loadModuleToCache( "inapp" );
		}
	}
	
	public void ShowTutorial(int id)
	{
		// EasyTouch input is turned off while a tutorial card is showing, and tutorial2pressed
		// turns it back on.
		easyTouch.SetActive(false);
		tutorialRoot.SetActive(true);
		
		if(id == 1)
		{
			tut1.SetActive(true);
		}else{
			tut2.SetActive(true);
		}
	}
	
	/// <summary>
	/// Closing the first card marks it as seen and opens the second card at once; time stays frozen
	/// until that card is closed.
	/// </summary>
	public void tutorial1pressed()
	{
		tut1.SetActive(false);
		PlayerPrefs.SetInt("tut1",1);
		tut2.SetActive(true);
	}
	
	public void tutorial2pressed()
	{
		tut2.SetActive(false);
		PlayerPrefs.SetInt("tut2",1);
		Time.timeScale = 1f;
		easyTouch.SetActive(true);
		HideTut();
	}
	
	public void HideTut()
	{
		// This destroys the whole tutorial root, so no tutorial can be shown again in this scene
		// afterwards.
		Destroy(tutorialRoot);
	}
	
	void Update () {
		if(controller.isFireOn)
			totalSprayedQuantity += 0.02f;
	}
	
	public void FirePessed()
	{
		if(Constants.isSoundOn()){
			// The water sound follows the sound setting as it is at press time, and release pauses
			// it under the same check.
			audio.Play();
		}
		controller.isFireOn = true;
	}
	
	public void FireReleased()
	{
		if(Constants.isSoundOn()){
			audio.Pause();
		}
		controller.isFireOn = false;
	}
	public void showLoading()
	{
		loading.SetActive(true);
	}
	public void hideLoading()
	{
		loading.SetActive(false);
	}
	
	public void showControls(){
		for(int i =0 ; i < startControlls.Length ;i++)
			startControlls[i].SetActive(true);
	}
	
	public void HideControls()
	{
		for(int i =0 ; i < startControlls.Length ;i++)
			startControlls[i].SetActive(false);
	}
	public void HideGameOverControls()
	{
		for(int i =0 ; i < gameOverHideControls.Length ;i++)
			gameOverHideControls[i].SetActive(false);
	}
	public void setRescuedVal(int rVal){
		rescuedPercentage.text =  rVal.ToString() +" %";
	}
	
	public void setTime (string t){
		gameTime.text = t;
	}
	public void ShowPauseUI()
	{
		int addsBought = PlayerPrefs.GetInt("AddsBought",0);
		if(addsBought == 0 && Application.platform == RuntimePlatform.Android)
		{
			AppTrackerAndroid.loadModule( "inapp" );
			AppTrackerAndroid.loadModuleToCache( "inapp" );
		}
		// Time is frozen here, so resuming play has to set timeScale back to 1.
		Time.timeScale = 0f;
		GameObject pauseUI = Instantiate (Resources.Load("PauseUI"))as GameObject;
		// Parenting the prefab and then resetting its local position and scale places it centred
		// at unit scale under this UI root; the two screens below use the same steps.
		pauseUI.transform.parent = transform;
		pauseUI.transform.localPosition = new Vector3(0, 0, 0);
		pauseUI.transform.localScale = new Vector3(1, 1, 1);
	}
	
	public void ShowGameOverUI()
	{
		int addsBought = PlayerPrefs.GetInt("AddsBought",0);
		if(addsBought == 0 && Application.platform == RuntimePlatform.Android)
		{
			AppTrackerAndroid.loadModule( "inapp" );
			AppTrackerAndroid.loadModuleToCache( "inapp" );
		}
		GameObject gameOverUI = Instantiate (Resources.Load("GameOver"))as GameObject;
		gameOverUI.transform.parent = transform;
		gameOverUI.transform.localPosition = new Vector3(0, 0, 0);
		gameOverUI.transform.localScale = new Vector3(1, 1, 1);
	}
	
	public void ShowLevelCompleteUI()
	{
		GameObject levelCompleteUI = Instantiate (Resources.Load("LevelComplete"))as GameObject;
		levelCompleteUI.transform.parent = transform;
		levelCompleteUI.transform.localPosition = new Vector3(0, 0, 0);
		levelCompleteUI.transform.localScale = new Vector3(1, 1, 1);
	}
}
