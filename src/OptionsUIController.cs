/*
 * Backs the options panel. It mirrors the music and sound settings on two on/off sprites and
 * toggles them through Constants. The music toggle also stops or plays the main menu's
 * AudioSource, and the slider value is saved as sensitivity in PlayerPrefs. Back plays a click and
 * destroys the panel 0.1 s later.
 */
using UnityEngine;

public class OptionsUIController : MonoBehaviour {
	

	public UISprite Music, Sound;
	
	public UISlider slider;

	public AudioClip clickClip;
	private AudioSource source;
	void Awake(){

	}
	void Start () {

		// This needs a MainMenuUiController in the scene, because its AudioSource is the music
		// track toggled here.
		source = GameObject.FindObjectOfType<MainMenuUiController>().GetComponent<AudioSource>();
		setBtns();
	}

	void setBtns(){

		//sound volume
		if(!PlayerPrefs.HasKey("music")){
			// A missing key is stored as 0 and shown as on. So 0 means enabled and 1 means
			// disabled, which matches the setMusic and setSound calls below.
			PlayerPrefs.SetInt("music",0);
			Music.spriteName = "btnOn";
		}else{
			if(!Constants.isMusicOn())
				Music.spriteName = "btnOff";
			else
				Music.spriteName = "btnOn";
		}
		//effect volume
		if(!PlayerPrefs.HasKey("sound")){
			PlayerPrefs.SetInt("sound",0);
			Sound.spriteName = "btnOn";
		}else{
			if(!Constants.isSoundOn())
				Sound.spriteName = "btnOff";
			else
				Sound.spriteName = "btnOn";
		}

	}
	public void MusicClicked(){
		
		if(Constants.isMusicOn()){
			Music.spriteName = "btnOff";
			Constants.setMusic(1);
			source.Stop ();
		}
		else{
			Music.spriteName = "btnOn";
			Constants.setMusic(0);
			source.Play ();
		}
	}
	
	
	public void SoundClicked(){
		if(Constants.isSoundOn()){
			Sound.spriteName = "btnOff";
			Constants.setSound(1);
		}
		else{
			Sound.spriteName = "btnOn";
			Constants.setSound(0);
		}
	}



	public void OnSliderChange () {
		PlayerPrefs.SetFloat("sensitivity",( slider.sliderValue ));
	}

	public void BackPressed() {
		if(Constants.isSoundOn())
			audio.PlayOneShot(clickClip);
		Destroy(this.gameObject,0.1f);
		Resources.UnloadUnusedAssets();
	}






}
