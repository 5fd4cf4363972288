/*
 * Runs the level selection menu, with one copy of this script on the title sprite, on each level
 * button and on the navigation buttons. Start on the title sets its sprite from
 * Constant.CURRENT_MODE_IDENTIFIER, and Start on levelBtn_6 removes the lock markers of unlocked
 * levels. A click on an unlocked level sets Constant.CURRENT_LEVEL and then calls
 * Constant.loadScene. Levels 1 to 4 use the evening cargo scene and levels 5 and 6 the night
 * scene. Back, by button or Escape, rebuilds the mode menu and destroys the object tagged
 * MissionSelectionMenu.
 */
using UnityEngine;

public class MissionSelectionMenuScript : MonoBehaviour {
	private bool backButtonPressed;
	private string modeScene="cargo_evening";
	// Use this for initialization
	void Start () {
		if (Constant.CURRENT_EPISODE_IDENTIFIER == "night") {
			modeScene="Flight_Simiulator_Night";
		}
		// If the mode matches none of the three identifiers, the title keeps the sprite from its
		// prefab.
		if (this.gameObject.name == "title") {
			if (Constant.CURRENT_MODE_IDENTIFIER == Constant.EASY_IDENTIFIER) {
				UISprite uisprite = this.gameObject.GetComponent<UISprite> ();
				if (uisprite) {
						uisprite.spriteName = "flight-engineer";
				}
			}			
			else if (Constant.CURRENT_MODE_IDENTIFIER == Constant.MEDIUM_IDENTIFIER) {
				UISprite uisprite = this.gameObject.GetComponent<UISprite> ();
				if (uisprite) {
						uisprite.spriteName = "first-officer";
				}
			}
			else if (Constant.CURRENT_MODE_IDENTIFIER == Constant.HARD_IDENTIFIER) {
				UISprite uisprite = this.gameObject.GetComponent<UISprite> ();
				if (uisprite) {
						uisprite.spriteName = "captain";
				}
			}	
		}

		// Only one button runs Init, so the lock markers are cleared once per menu and not once
		// per button.
		if (this.gameObject.name == "levelBtn_6") {
			Init ();		
		}
					
	}
	
	// Update is called once per frame
	void Update () {
		if (this.gameObject.name == "backBtn") {
			if (Input.GetKeyDown (KeyCode.Escape) && !backButtonPressed) {
				backButtonPressed = true;
				Debug.Log (this.gameObject.name);
				Object.Instantiate (Resources.Load ("Menus_New/MissionModeSelectionMenu"));
				Object.Destroy (GameObject.FindGameObjectWithTag ("MissionSelectionMenu"));
			}
		}	
	}

	void Init() {
		Debug.Log ("current level: " + PlayerPrefManager.GetLevelNumber ());
		int highestUnlockedLevel = 1;
		// A mode below the saved maximum unlocks every level up to GAME_MAX_LEVEL. The mode equal
		// to the maximum unlocks levels up to the saved level number, and a higher mode keeps only
		// level 1. For example, with maximum 2, mode 2 and saved level 4, the locks for levels 1
		// to 4 are destroyed.
		if (Constant.CURRENT_MODE_IDENTIFIER < PlayerPrefManager.GetMaxEP ()) {
						highestUnlockedLevel = Constant.GAME_MAX_LEVEL;
		} else if (Constant.CURRENT_MODE_IDENTIFIER == PlayerPrefManager.GetMaxEP ()) {
						highestUnlockedLevel = PlayerPrefManager.GetLevelNumber (); 
		}

				Debug.Log ("delete lock untill "+ highestUnlockedLevel);
				for (int i = 1; i <= highestUnlockedLevel; i++) {
						// Locks are found here by tag, and Unity throws for a tag that is not
						// defined in the project, so lock_1 up to the highest possible level must
						// exist as tags.
						GameObject lock_temp = GameObject.FindGameObjectWithTag("lock_"+i);
						if (lock_temp) {
								GameObject.Destroy(lock_temp);
						}
				}
	}

	// callback for dynamic uibutton attached to script which is attached to this current game object
	void OnClick() {
		if (this.gameObject.name == "homeBtn") {
			Debug.Log (this.gameObject.name);
			Object.Instantiate (Resources.Load ("Menus_New/MainMenu"));
			Object.Destroy (GameObject.FindGameObjectWithTag ("MissionSelectionMenu"));
		}
		if (this.gameObject.name == "backBtn") {
			Debug.Log (this.gameObject.name);
			Object.Instantiate (Resources.Load ("Menus_New/MissionModeSelectionMenu"));
			Object.Destroy (GameObject.FindGameObjectWithTag ("MissionSelectionMenu"));
		}
		// Level 1 is never checked, so it can always be started.
		if (this.gameObject.name == "levelBtn_1") {
			Constant.CURRENT_LEVEL = 1;
			Constant.loadScene("cargo_evening");
			Debug.Log (this.gameObject.name);
		}
		if (this.gameObject.name == "levelBtn_2") {
						if (isUnlocked (2)) {
								Constant.CURRENT_LEVEL = 2;
								Constant.loadScene ("cargo_evening");
						}
						Debug.Log (this.gameObject.name);
		}
		if (this.gameObject.name == "levelBtn_3") {
			if(isUnlocked(3)){
				Constant.CURRENT_LEVEL = 3;
				Constant.loadScene("cargo_evening");
			}
			Debug.Log (this.gameObject.name);
		}
		if (this.gameObject.name == "levelBtn_4") {
			if(isUnlocked(4)){
				Constant.CURRENT_LEVEL = 4;
				Constant.loadScene("cargo_evening");
			}
			Debug.Log (this.gameObject.name);
		}
		if (this.gameObject.name == "levelBtn_5") {
			if(isUnlocked(5)){
				Constant.CURRENT_LEVEL = 5;
				Constant.loadScene("Flight_Simiulator_Night");
			}
			Debug.Log (this.gameObject.name);
		}
		if (this.gameObject.name == "levelBtn_6") {
			if(isUnlocked(6)){
				Constant.CURRENT_LEVEL = 6;
				Constant.loadScene("Flight_Simiulator_Night");
			}
			Debug.Log (this.gameObject.name);
		}
		if (this.gameObject.name == "startBtn") {
			Debug.Log (this.gameObject.name);
		}

	}

	/// <summary>
	/// Only the mode equal to the saved maximum is limited. There, with saved level 3, ids 2 and 3
	/// pass and 4 fails, while in any other mode every id passes.
	/// </summary>
	private bool isUnlocked(int id) {
		if (Constant.CURRENT_MODE_IDENTIFIER == PlayerPrefManager.GetMaxEP ()) {
			if (id > PlayerPrefManager.GetLevelNumber()) {
				return false;
			}
		}
		return true;
	}
}
