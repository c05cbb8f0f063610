/*
 * Handles one mission button: a click forwards its missionNo to the scene's
 * MissionSelectionUIController, and that controller tells it when to show or hide its lock image
 * and collider.
 */
using UnityEngine;

public class MissionClick : MonoBehaviour {
	private MissionSelectionUIController missionUIController ;

	// Use this for initialization
	void Awake () {
		missionUIController = FindObjectOfType<MissionSelectionUIController> ();
	}
	public UITexture lockImage;
	public int missionNo=1;
	void Start () {
	
	}

	public void hideLock(){
		lockImage.enabled = false;
	}
	public void showCollider(){
		gameObject.GetComponent<BoxCollider>().enabled=true;
	}
	public void showLock(){
		lockImage.enabled = true;
	}
	public void ItemClick () {
		missionUIController.MissionClicked (missionNo);
	}
}
