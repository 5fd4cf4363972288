/*
 * Runs a two-page level grid. DrawIndex (0 or 1) marks the visible page in DrwaList. Each switch
 * slides the incoming page to local x -25 and the outgoing page out to ±1200 with iTween, then
 * hides the outgoing page when the incoming move completes. At start it sets the lock images from
 * the unlocked count and shows page 0.
 */
using UnityEngine;

public class LevelSelectionMenuLocalize : MonoBehaviour {
	public GameObject [] DrwaList;
	public int DrawIndex;
	
	// Use this for initialization
	void Start () {
		showLock();
	}
	
	public void switchDrawLeft(){
		// This guard keeps DrawIndex within 0–1, so tapping again at either edge does nothing.
		if(DrawIndex > 0){
			DrawIndex -= 1;
			DrwaList[0].SetActive(true);
			// The oncomplete callback is looked up by name on this object, and it deactivates the
			// page that was moved out.
			iTween.MoveTo(DrwaList[0], iTween.Hash("x", -25, "easeType", "linear", "islocal", true, "delay", 0.1f, "time", 0.35f, "oncomplete", "onLeftMovementComplete", "onCompleteTarget", this.gameObject));
			iTween.MoveTo(DrwaList[1], iTween.Hash("x", 1200f, "easeType", "linear", "islocal", true, "delay", 0, "time", 0.35f));
		}
	}
	
	void onLeftMovementComplete(){
		DrwaList[1].SetActive(false);
	}
	
	/// <summary>
	/// Finds buttons named "1" to "10", shakes them and drops them to local y -500. Random.Range
	/// with ints gives 1–9, so the delays run from 0.12 to 1.08 s.
	/// </summary>
	public void shake(){
		for(int i=1;i<=10;i++){
			GameObject levelBtn = GameObject.Find(""+i);
			iTween.ShakeRotation(levelBtn, new Vector3(0,0,40), 2f);
            iTween.ShakePosition(levelBtn, new Vector3(0.05f,0.05f,0), 0.5f);
			iTween.MoveTo(levelBtn, iTween.Hash("y",-500f, "easeType", "linear", "islocal", true, "delay", Random.Range(1,10)*0.12f, "time", 0.5f));
		}
	}
	
	public void switchDrawRight(){
		if(DrawIndex < 1){
			DrawIndex += 1;
			DrwaList[1].SetActive(true);
			iTween.MoveTo(DrwaList[1], iTween.Hash("x", -25, "easeType", "linear", "islocal", true, "delay", 0.1f, "time", 0.35f, "oncomplete", "onRightMovementComplete", "onCompleteTarget", this.gameObject));
			iTween.MoveTo(DrwaList[0], iTween.Hash("x", -1200f, "easeType", "linear", "islocal", true, "delay", 0, "time", 0.35f));
		}
	}
	
	void onRightMovementComplete(){
		DrwaList[0].SetActive(false);
	}
	
	public void showLock () {
		// Hides lock_i when i is within the unlocked count. For example, with 7 unlocked, lock_1
		// to lock_7 are hidden and lock_8 to lock_20 are shown.
		for(int i=1;i<=20;i++){
			GameObject lock_image = GameObject.Find("lock_"+i);
			if(i<=UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode-1]){
				lock_image.SetActive(false);
			}else{
				lock_image.SetActive(true);
			}
		}	
		
		DrwaList[0].SetActive(true);
		DrwaList[1].SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
