/*
 * Every frame, removes the lock images (lock_1 upward) of unlocked levels, based on saved
 * progress.
 */
using UnityEngine;

public class MedalDisplayManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void Update () {

		Debug.Log ("current level: " + PlayerPrefManager.GetLevelNumber ());

		int level = 1;
		// Earlier episodes unlock all GAME_MAX_LEVEL levels, the highest episode reached unlocks
		// up to its saved level, and any later episode unlocks only level 1.
		if (Constant.CURRENT_MODE_IDENTIFIER < PlayerPrefManager.GetMaxEP()) {
			level = Constant.GAME_MAX_LEVEL;
		} else if (Constant.CURRENT_MODE_IDENTIFIER == PlayerPrefManager.GetMaxEP()) {
			level = PlayerPrefManager.GetLevelNumber();
		}

		Debug.Log ("delete lock untill " + level);
		
		for(int i =1; i <= level; i ++)
		{
			GameObject lock_image = GameObject.Find("lock_"+i);
			if(lock_image) {
				Debug.Log("delete lock "+i);
				Destroy(lock_image);
			} else {
				Debug.Log("null lock "+i);
			}
		}
	}
}
