/*
 * Handles the plane selection menu buttons. Each plane button writes an aircraft identifier and a
 * maximum speed into Constant, then returns to MainSelectionMenu by instantiating it and
 * destroying the object tagged PlaneMenu. Home goes to MainMenu and back goes to
 * MainSelectionMenu, and neither changes the current selection.
 */
using UnityEngine;

public class PlaneSelectionMenuScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	// callback for dynamic uibutton attached to script which is attached to this current game object
	void OnClick() 
	{
		if (this.gameObject.name == "homeBtn") {
			Object.Instantiate (Resources.Load ("Menus_New/MainMenu"));
			Object.Destroy (GameObject.FindGameObjectWithTag ("PlaneMenu"));
			Debug.Log (this.gameObject.name);
		}
		if (this.gameObject.name == "backBtn") {
			Object.Instantiate (Resources.Load ("Menus_New/MainSelectionMenu"));
			Object.Destroy (GameObject.FindGameObjectWithTag ("PlaneMenu"));
			Debug.Log (this.gameObject.name);
		}
		if (this.gameObject.name == "HarrierBtn") {
			Debug.Log (this.gameObject.name);
			// This string must match one of the identifiers SetPlaneThumbnailScript tests, or no
			// thumbnail prefab is chosen for the plane.
			Constant.CURRENT_AIRCRAFT_IDENTIFIER = "A30a";
			Constant.AIRCRAFT_MAX_SPEED = 800;
			Object.Instantiate (Resources.Load ("Menus_New/MainSelectionMenu"));
			Object.Destroy (GameObject.FindGameObjectWithTag ("PlaneMenu"));
		}
		if (this.gameObject.name == "F18Btn") {
			Debug.Log (this.gameObject.name);
			Constant.CURRENT_AIRCRAFT_IDENTIFIER = "F18";
			Constant.AIRCRAFT_MAX_SPEED = 1200;
			Object.Instantiate (Resources.Load ("Menus_New/MainSelectionMenu"));
			Object.Destroy (GameObject.FindGameObjectWithTag ("PlaneMenu"));
		}
		if (this.gameObject.name == "F22Btn") {
			Debug.Log (this.gameObject.name);
			Constant.CURRENT_AIRCRAFT_IDENTIFIER = "F22";
			Constant.AIRCRAFT_MAX_SPEED = 1600;
			Object.Instantiate (Resources.Load ("Menus_New/MainSelectionMenu"));
			Object.Destroy (GameObject.FindGameObjectWithTag ("PlaneMenu"));
		}
	}
}
