/*
 * Runs the mission mode menu, with one copy of this script on each of several buttons; each copy
 * picks its role from its GameObject's name. Start hides the lock markers of modes up to the saved
 * maximum from PlayerPrefManager.GetMaxEP. A click, or Escape on the back button, swaps menus: it
 * instantiates a prefab from Resources and destroys the object tagged ModeMenu. Picking a mode
 * writes static fields on Constant, which the mission selection menu reads in its own Start.
 */
using UnityEngine;

public class MissionModeSelectionMenuScript : MonoBehaviour {
	/// <summary>
	/// Latch that lets Escape instantiate only one MainMenu, even if the key is pressed again
	/// before the destroyed menu is gone.
	/// </summary>
	private bool backButtonPressed;
	// Use this for initialization
	void Start () {
		Init ();
	}
	
	// Update is called once per frame
	void Update () {
		// Only the backBtn copy watches Escape, so one press builds one MainMenu even though every
		// button carries this script.
		if (this.gameObject.name == "backBtn") {
			if (Input.GetKeyDown (KeyCode.Escape) && !backButtonPressed) {
				backButtonPressed = true;
				Debug.Log (this.gameObject.name);
				Object.Instantiate (Resources.Load ("Menus_New/MainMenu"));
				Object.Destroy (GameObject.FindGameObjectWithTag ("ModeMenu"));
			}
		}
	}

	void Init() {
		// Hides lock_2 up to lock_N, where N is the saved maximum; with a maximum of 3, lock_2 and
		// lock_3 are hidden and lock_1 is never looked up. Every copy runs this, and the repeats
		// do nothing because GameObject.Find skips objects that are already inactive.
		if (PlayerPrefManager.GetMaxEP () > 1) {
			for (int i = 2; i <= PlayerPrefManager.GetMaxEP (); i++) {
				GameObject lock_temp = GameObject.Find ("lock_" + i);
				if (lock_temp) {
					lock_temp.SetActive(false);
				}
			}
		}
	}

	// callback for dynamic uibutton attached to script which is attached to this current game object
	void OnClick() {
		if (this.gameObject.name == "homeBtn") {
			Object.Instantiate (Resources.Load ("Menus_New/MainMenu"));
			Object.Destroy (GameObject.FindGameObjectWithTag ("ModeMenu"));
			Debug.Log (this.gameObject.name);
		}
		if (this.gameObject.name == "backBtn") {
			Debug.Log (this.gameObject.name);
			Object.Instantiate (Resources.Load ("Menus_New/MainMenu"));
			Object.Destroy (GameObject.FindGameObjectWithTag ("ModeMenu"));
		}
		if (this.gameObject.name == "practiceBtn") {
			Debug.Log (this.gameObject.name);
			// Practice sets only the episode identifier and leaves the current mode as it was.
			Constant.CURRENT_EPISODE_IDENTIFIER = "instruction";
			Object.Instantiate (Resources.Load ("Menus_New/MissionSelectionMenu"));
			Object.Destroy (GameObject.FindGameObjectWithTag ("ModeMenu"));
		}
		if (this.gameObject.name == "easyBtn") {
			Debug.Log (this.gameObject.name);
			Constant.CURRENT_MODE_IDENTIFIER = Constant.EASY_IDENTIFIER;
			Constant.AIRCRAFT_ROTATION_SENSITIVITY_FACTOR = Constant.AIRCRAFT_DEFAULT_ROTATION_SENSITIVITY_FACTOR;
			Object.Instantiate (Resources.Load ("Menus_New/MissionSelectionMenu"));
			Object.Destroy (GameObject.FindGameObjectWithTag ("ModeMenu"));
		}
		if (this.gameObject.name == "mediumBtn") {
			Debug.Log (this.gameObject.name);
			// A locked mode only logs the click, and the menu stays open.
			if (isUnlocked (Constant.MEDIUM_IDENTIFIER)) {
				Constant.CURRENT_MODE_IDENTIFIER = Constant.MEDIUM_IDENTIFIER;
				Constant.AIRCRAFT_ROTATION_SENSITIVITY_FACTOR = Constant.AIRCRAFT_DEFAULT_ROTATION_SENSITIVITY_FACTOR;
				Object.Instantiate (Resources.Load ("Menus_New/MissionSelectionMenu"));
				Object.Destroy (GameObject.FindGameObjectWithTag ("ModeMenu"));
			}
		}
		if (this.gameObject.name == "hardBtn") {
			Debug.Log (this.gameObject.name);
			if (isUnlocked (Constant.HARD_IDENTIFIER)) {
				Constant.CURRENT_MODE_IDENTIFIER = Constant.HARD_IDENTIFIER;
				Constant.AIRCRAFT_ROTATION_SENSITIVITY_FACTOR = Constant.AIRCRAFT_DEFAULT_ROTATION_SENSITIVITY_FACTOR;
				Object.Instantiate (Resources.Load ("Menus_New/MissionSelectionMenu"));
				Object.Destroy (GameObject.FindGameObjectWithTag ("ModeMenu"));
			}
		}
	}

	/// <summary>
	/// A mode counts as unlocked when its identifier is at most the saved maximum; with a maximum
	/// of 2, identifiers 1 and 2 pass and 3 fails.
	/// </summary>
	private bool isUnlocked(int id) {
				return id <= PlayerPrefManager.GetMaxEP ();
	}


}
