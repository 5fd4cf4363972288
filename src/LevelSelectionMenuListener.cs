/*
 * Routes taps on the level-selection screen: the arrow buttons page the level list, and any other
 * button counts as a level whose number is its object name. That level can be picked only when it
 * does not exceed the current episode's unlocked count.
 */
using UnityEngine;

public class LevelSelectionMenuListener : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// The arrow buttons have non-numeric names, so they skip the check that parses the name as
		// a number.
		if(!this.gameObject.name.Equals("btn_right") && !this.gameObject.name.Equals("btn_left")){
			CheckLevelStatus();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick () {
		if(this.gameObject.name.Equals("btn_right")){
			LevelSelectionMenuLocalize scrolList = GameObject.FindGameObjectWithTag("Mode_Selection_UI").GetComponent<LevelSelectionMenuLocalize>();
			scrolList.switchDrawRight();
		}else if(this.gameObject.name.Equals("btn_left")){
			LevelSelectionMenuLocalize scrolList = GameObject.FindGameObjectWithTag("Mode_Selection_UI").GetComponent<LevelSelectionMenuLocalize>();
			scrolList.switchDrawLeft();
		}else{
			// The episode is 1-based, hence the -1. For example, with 4 levels unlocked, button
			// "5" does nothing.
			if(UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode-1]>=int.Parse(this.gameObject.name)){
				// Vehicles 1, 2 and 3 map to easy, medium and hard; any other value leaves the
				// previous mode in place.
				if(UserPrefs.currentVehicle == 1){
					Constant.CURRENT_MODE_IDENTIFIER = Constant.EASY_IDENTIFIER;
				}else if(UserPrefs.currentVehicle == 2){
					Constant.CURRENT_MODE_IDENTIFIER = Constant.MEDIUM_IDENTIFIER;
				}else if(UserPrefs.currentVehicle == 3){
					Constant.CURRENT_MODE_IDENTIFIER = Constant.HARD_IDENTIFIER;
				}	
				
				Constant.AIRCRAFT_ROTATION_SENSITIVITY_FACTOR = Constant.AIRCRAFT_DEFAULT_ROTATION_SENSITIVITY_FACTOR;
				Constant.CURRENT_LEVEL = int.Parse(this.gameObject.name);
				// The episode is set to 1 only after it has been used for the unlock check above,
				// and before the save.
				UserPrefs.currentEpisode = 1;
				
				UserPrefs.Save();
				SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
			}
		}
	}
	
	/// <summary>
	/// Uses the same comparison as OnClick to turn the button's collider on or off.
	/// </summary>
	void CheckLevelStatus () {
		if(UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode-1]>=int.Parse(this.name))
			this.GetComponent<BoxCollider>().enabled = true;
		else
			this.GetComponent<BoxCollider>().enabled = false;
	}
}
