using UnityEngine;

/// <summary>
/// One stage button on the level selection screen; levelNo is the 1-based level it selects.
/// </summary>
public class LevelClick : MonoBehaviour {
	private LevelUIController levelUIController ;

	void Awake () {
		// Found in Awake so that ItemClick works even if it fires before Start.
		levelUIController = FindObjectOfType<LevelUIController> ();
	}
	public UITexture lockImage;
	public int levelNo=1;

	public void hideLock(){
		lockImage.enabled = false;
	}
	public void showLock(){
		lockImage.enabled = true;
	}
	public void ItemClick () {
		levelUIController.LevelClicked (levelNo);
	}
}
