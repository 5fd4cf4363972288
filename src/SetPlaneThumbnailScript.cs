/*
 * When it starts, instantiates the thumbnail prefab matching Constant.CURRENT_AIRCRAFT_IDENTIFIER
 * and places it, centred, under the object named planeThumbnail.
 */
using UnityEngine;

public class SetPlaneThumbnailScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		GameObject planeThumbHolder = GameObject.Find ("planeThumbnail");
		GameObject thumbnail = null;
		if (Constant.CURRENT_AIRCRAFT_IDENTIFIER == "A30a") {
			thumbnail = (GameObject)Object.Instantiate (Resources.Load ("Menus_New/thumbnail_Harrier"));
		}
		if (Constant.CURRENT_AIRCRAFT_IDENTIFIER == "F18") {
			thumbnail = (GameObject)Object.Instantiate (Resources.Load ("Menus_New/thumbnail_F18"));
		}
		if (Constant.CURRENT_AIRCRAFT_IDENTIFIER == "F22") {
			thumbnail = (GameObject)Object.Instantiate (Resources.Load ("Menus_New/thumbnail_F22"));
		}
		Vector3 position = thumbnail.transform.localPosition;
		position.x = 0;
		position.y = 0;
		position.z = 0;
		// Setting transform.parent keeps the world position, so the zero local position must be
		// applied after parenting to centre the thumbnail on its holder.
		thumbnail.transform.parent = planeThumbHolder.transform; 
		thumbnail.transform.localPosition = position;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
