using UnityEngine;

/// <summary>
/// Day/night choice. Every button returns to MainSelectionMenu from the "Menus" folder, not
/// "Menus_New".
/// </summary>
public class ModeSelectionMenuScript : MonoBehaviour {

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
		if (this.gameObject.name == "backBtn") {
			Object.Instantiate (Resources.Load ("Menus/MainSelectionMenu"));
			Object.Destroy (GameObject.FindGameObjectWithTag ("ModeMenu"));
			Debug.Log (this.gameObject.name);
		}
		if (this.gameObject.name == "daySelectBtn") {
			Debug.Log (this.gameObject.name);
			Constant.CURRENT_EPISODE_IDENTIFIER = "day";
			Object.Instantiate (Resources.Load ("Menus/MainSelectionMenu"));
			Object.Destroy (GameObject.FindGameObjectWithTag ("ModeMenu"));
		}
		if (this.gameObject.name == "nightSelectBtn") {
			Debug.Log (this.gameObject.name);
			// MissionSelectionMenuScript compares against "night" when choosing its scene, so
			// these strings must match exactly.
			Constant.CURRENT_EPISODE_IDENTIFIER = "night";
			Object.Instantiate (Resources.Load ("Menus/MainSelectionMenu"));
			Object.Destroy (GameObject.FindGameObjectWithTag ("ModeMenu"));
		}
	}
}
