using UnityEngine;

public class RateUsDialogueScript : MonoBehaviour {
	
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
		// Later only closes the dialog and records nothing.
		if (this.gameObject.name == "laterBtn") {
			Object.Destroy (GameObject.FindGameObjectWithTag ("RateUsMenu"));
		}
		if (this.gameObject.name == "rateBtn") {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=YOUR_APP_PACKAGE_ID");
			// The rated flag is stored as soon as the store page opens, whether or not the player
			// actually rates.
			PlayerPrefManager.UserHasRatedApplication();
			Object.Destroy (GameObject.FindGameObjectWithTag ("RateUsMenu"));
		}
	}
}
