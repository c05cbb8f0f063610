/*
 * Runs one gameplay level. On Awake it registers itself with GameController, picks the
 * LevelMetaGamePlay for SelectedLevel, sets the time limit and gives the helicopter that level's
 * target. Two seconds after Start it hides the loading screen. Three seconds later it starts the
 * clock, sends DoFade to the camera switcher and shows the controls, then after two more seconds
 * shows any unseen tutorial. Water hits raise rescue progress, step down the level's fire
 * particles and end in the level-complete screen at 100. Running out of time, or a call from
 * RandomForce, triggers GameOver. Both outcomes log an analytics event with the level number.
 */
using UnityEngine;
using System.Collections;

public class SceneController : MonoBehaviour {
	public float startTime ;
	public  float elapsedTime;
	public float totalTime = 300;
	public  float remainingTime;
	
	private bool isGameOver = false;
	private bool isGameStarted = false;
	private bool isGameCompleted = false;
	public float rescued = 0f; 
	public UILabel lbl;
	public GameObject cameraSwitcher;
	public GameObject firstCam;
	public UIController uiController ;
	public LevelMetaGamePlay[] levelMetas;
	public LevelMetaGamePlay currentLevelsMeta;
	HeliController heliCont;
	void Awake () {
		Singleton<GameController>.Instance.sceneContoller = this;
		if(levelMetas.Length>0){
			// SelectedLevel is 1-based, so level 1 uses levelMetas[0]. levelTime is in minutes, so
			// 5 gives a totalTime of 300 s.
			currentLevelsMeta = levelMetas[Singleton<GameController>.Instance.SelectedLevel-1];
			currentLevelsMeta.gameObject.SetActive(true);
			totalTime = 60*currentLevelsMeta.levelTime;
		}
		heliCont  = FindObjectOfType<HeliController>();
		heliCont.target = currentLevelsMeta.target.gameObject;
		StartCoroutine(loadInitialScene());
	}
	void Start () {
		Invoke("waitForLoading",2f);
		GoogleAnalyticsV3 ga = FindObjectOfType<GoogleAnalyticsV3>();
		if(ga != null)
		ga.LogScreen("Game Play");
	}

	IEnumerator loadInitialScene()
	{
		firstCam.transform.position = currentLevelsMeta.firstcamTransform.position;
		firstCam.transform.eulerAngles = currentLevelsMeta.firstcamTransform.eulerAngles;
		yield return new WaitForSeconds(0.1f);
	}
	void waitForLoading () {
		uiController.hideLoading();
		Invoke("startGame",3f);
	}
	public void startGame () {
		startTime = Time.time;
		isGameStarted = true;
		cameraSwitcher.SendMessage("DoFade");
		InvokeRepeating("showTime",0,0.5f);
		uiController.showControls();
		Invoke("showTut",2);
	}
	
	void showTut()
	{
		if(PlayerPrefs.GetInt("tut1",0) == 0)
		{
			uiController.ShowTutorial(1);
			// Setting timeScale to 0 freezes play until tutorial2pressed in UIController sets it
			// back to 1.
			Time.timeScale = 0f;
		}
		else if(PlayerPrefs.GetInt("tut2",0) == 0){
			uiController.ShowTutorial(2);
			Time.timeScale = 0f;
		}
		else
			uiController.HideTut();
	}
	
	public void incrementRescued()
	{
		if(isGameCompleted)
			return;
		// Each colliding water particle adds 0.02, so reaching 50 takes about 2500 hits and
		// completion about 5000.
		rescued += 0.02f;
		// The thresholds do not exclude each other: once past 95, every hit calls Reduce 1, 2 and
		// 3 again.
		if(rescued >= 50)
		{
			currentLevelsMeta.Reduce(1);
		}
		if(rescued >= 80)
		{
			currentLevelsMeta.Reduce(2);
		}
		if(rescued >= 95)
		{
			currentLevelsMeta.Reduce(3);

		}
		// Convert.ToInt16 rounds to the nearest whole number, so 49.6 shows as 50 %.
		uiController.setRescuedVal(System.Convert.ToInt16(rescued));
		if(rescued >= 100)
		{
			isGameCompleted = true;
			uiController.ShowLevelCompleteUI();
			GoogleAnalyticsV3 ga = FindObjectOfType<GoogleAnalyticsV3>();
			if(ga != null)
				ga.LogEvent(new EventHitBuilder()
		            .SetEventCategory("LevelStatus")
		            .SetEventAction("Completed")
		            .SetEventLabel(string.Empty)
		            .SetEventValue(Singleton<GameController>.Instance.SelectedLevel));
		}
	}
	public void showTime()
	{
		uiController.setTime(getTimeString(remainingTime));
	}
	
	public void hideGameOverControls()
	{
		uiController.HideGameOverControls();
	}
	public void GameOver()
	{
		CancelInvoke("showTime");
		isGameOver = true;
		uiController.ShowGameOverUI();
		GoogleAnalyticsV3 ga = FindObjectOfType<GoogleAnalyticsV3>();
		if(ga != null)
			ga.LogEvent(new EventHitBuilder()
            .SetEventCategory("LevelStatus")
            .SetEventAction("Failed")
            .SetEventLabel(string.Empty)
            .SetEventValue(Singleton<GameController>.Instance.SelectedLevel));
	}
	
	
	void Update () {
		// The clock stops once either outcome is reached, so the timer path calls GameOver only
		// once.
		if(!isGameStarted || isGameOver || isGameCompleted)
			return;
		
		if(isGameStarted)
		{
			elapsedTime = Time.time - startTime;
			remainingTime = totalTime - elapsedTime;
			if(remainingTime <=0 )
			{	
				uiController.setTime(getTimeString(0));
				GameOver();
			}
		}
	}
	
	private string getTimeString(float t)
	{
		// Whole seconds are shown as MM:SS. For example, 125.7 floors to 125 and gives "02:05".
		// Under a minute the text is " 00:SS" with a leading space, so 7 gives " 00:07".
		int  m =  Mathf.FloorToInt (t);
		string tString = string.Empty;
		if(m/60 > 0)
		{	
			tString = "0"+m/60+":"+m%60;
			if(m%60 < 10){
				tString = "0"+m/60+":0"+m%60;
			}
		}
		else
		{
			tString = " 00:"+m;
			if(m< 10)
				tString = " 00:0"+m;
		}
		return tString;
	}
}
