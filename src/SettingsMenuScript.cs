/*
 * Drives the settings panel, with one copy of this script on each control; each copy picks its
 * role from its GameObject's name. Start reads the saved preferences to place the slider and
 * highlight the matching music and sound buttons. A click saves the new preference and swaps the
 * sprites of the pressed button and its partner, which is found by name. The slider callback
 * updates Constant's rotation sensitivity and saves it, and close or Escape destroys the object
 * tagged SettingsMenu.
 */
using UnityEngine;

public class SettingsMenuScript : MonoBehaviour 
{
	/// <summary>
	/// Each field is assigned only in the copy whose name matches it and stays null in every other
	/// copy.
	/// </summary>
	private UISlider sensitivitySlider;
	private UIImageButton musicOffBtn;
	private UIImageButton musicOnBtn;
	private UIImageButton soundOffBtn;
	private UIImageButton soundOnBtn;
	private bool backButtonPressed;
	// Use this for initialization
	void Start () 
	{
		if (this.gameObject.name == "senstivitySlider") {
			sensitivitySlider = this.gameObject.GetComponent<UISlider>();
			Debug.Log ("slider value from prefs: " + PlayerPrefManager.GetAccelerometerSenstivityValue ());
			// The saved value is scaled by 4 into the factor, and the slider shows the factor
			// divided by 4; a saved 0.5 gives a factor of 2 and a slider value of 0.5.
			Constant.AIRCRAFT_ROTATION_SENSITIVITY_FACTOR = PlayerPrefManager.GetAccelerometerSenstivityValue() * 4;
			sensitivitySlider.sliderValue= Constant.AIRCRAFT_ROTATION_SENSITIVITY_FACTOR / 4;
		}
		if (this.gameObject.name == "musicOffBtn") {
			musicOffBtn = this.gameObject.GetComponent<UIImageButton>();
			// Each button paints only its own selected state and passes no partner, so the other
			// button keeps its prefab sprite.
			if (!PlayerPrefManager.IsMusicEnabled()) {
				Debug.Log ("Music Disabled");
				showButtonOffState (musicOffBtn, null);
			}
		}
		if (this.gameObject.name == "musicOnBtn") {
			musicOnBtn = this.gameObject.GetComponent<UIImageButton>();
			if (PlayerPrefManager.IsMusicEnabled()) {
				Debug.Log ("Music Enabled");
				showButtonOnState (musicOnBtn, null);
			}
		}
		if (this.gameObject.name == "soundOffBtn") {
			soundOffBtn = this.gameObject.GetComponent<UIImageButton>();
			if (!PlayerPrefManager.IsSoundEnabled()) {
				Debug.Log ("Sound Disabled");
				showButtonOffState (soundOffBtn, null);
			}
		}
		if (this.gameObject.name == "soundOnBtn") {
			soundOnBtn = this.gameObject.GetComponent<UIImageButton>();
			if (PlayerPrefManager.IsSoundEnabled()) {
				Debug.Log ("Sound Enabled");
				showButtonOnState (soundOnBtn, null);
			}
		} 
	}

	// Update is called once per frame
	void Update () 
	{
		if (this.gameObject.name == "closeBtn") {
			if (Input.GetKeyDown (KeyCode.Escape) && !backButtonPressed) {
				backButtonPressed = true;
				Debug.Log (this.gameObject.name);
				Object.Destroy (GameObject.FindGameObjectWithTag ("SettingsMenu"));
			}
		}
	}
	
	// callback for dynamic uibutton attached to script which is attached to this current game object
	void OnClick() 
	{
		if (this.gameObject.name == "achievementBtn") {
			Debug.Log (this.gameObject.name);
		}
		if (this.gameObject.name == "closeBtn") {
			Object.Destroy (GameObject.FindGameObjectWithTag ("SettingsMenu"));
			Debug.Log (this.gameObject.name);
		}
		if (this.gameObject.name == "musicOffBtn") {
			Debug.Log (this.gameObject.name);
			PlayerPrefManager.SetMusicEnabled(false);
			// The partner button is found with GameObject.Find, so it must be active or
			// GetComponent is called on null.
			showButtonOffState(this.gameObject.GetComponent<UIImageButton>(), GameObject.Find("musicOnBtn").GetComponent<UIImageButton>());
		}

		if (this.gameObject.name == "musicOnBtn") {
			Debug.Log (this.gameObject.name);
			PlayerPrefManager.SetMusicEnabled(true);
			showButtonOnState(this.gameObject.GetComponent<UIImageButton>(), GameObject.Find("musicOffBtn").GetComponent<UIImageButton>());
		}

		if (this.gameObject.name == "soundOffBtn") {
			Debug.Log (this.gameObject.name);
			PlayerPrefManager.SetSoundEnabled(false);
			showButtonOffState(this.gameObject.GetComponent<UIImageButton>(), GameObject.Find("soundOnBtn").GetComponent<UIImageButton>());
		}

		if (this.gameObject.name == "soundOnBtn") {
			Debug.Log (this.gameObject.name);
			PlayerPrefManager.SetSoundEnabled(true);
			showButtonOnState(this.gameObject.GetComponent<UIImageButton>(), GameObject.Find("soundOffBtn").GetComponent<UIImageButton>());
		}
	}

	/// <summary>
	/// Marks the first button as selected off and the second as unselected on; either may be null.
	/// The hover, normal and current sprites are all set, so hovering does not bring back the old
	/// look.
	/// </summary>
	private void showButtonOffState(UIImageButton imageBtn1 , UIImageButton imageBtn2) {
		if (imageBtn1) {
			imageBtn1.hoverSprite = "off-selected";
			imageBtn1.normalSprite = "off-selected";
			imageBtn1.target.spriteName = "off-selected";
		}
		if (imageBtn2) {
			imageBtn2.hoverSprite = "on-unselected";
			imageBtn2.normalSprite = "on-unselected";
			imageBtn2.target.spriteName = "on-unselected";
		}
	}

	/// <summary>
	/// Mirror of showButtonOffState: marks the first button as selected on and the second as
	/// unselected off.
	/// </summary>
	private void showButtonOnState(UIImageButton imageBtn1 , UIImageButton imageBtn2) {
		if (imageBtn1) {
			imageBtn1.hoverSprite = "on-selected";
			imageBtn1.normalSprite = "on-selected";
			imageBtn1.target.spriteName = "on-selected";
		}
		if (imageBtn2) {
			imageBtn2.hoverSprite = "off-unselected";
			imageBtn2.normalSprite = "off-unselected";
			imageBtn2.target.spriteName = "off-unselected";
		}
	}
	/// <summary>
	/// Only the slider copy has sensitivitySlider set, so other copies ignore the call. The raw
	/// slider value is saved, for example 0.25, which makes a factor of 1, and Start multiplies it
	/// by 4 again on the next load.
	/// </summary>
	void OnSensitivitySliderChange() {
		if (sensitivitySlider) {
			Constant.AIRCRAFT_ROTATION_SENSITIVITY_FACTOR = sensitivitySlider.sliderValue * 4;
			Debug.Log (sensitivitySlider.sliderValue);
			PlayerPrefManager.UpdateAccelerometerSenstivityValue(sensitivitySlider.sliderValue);
		}
	}
}
