using UnityEngine;

/// <summary>
/// On each checkpoint of a level prefab: the aircraft flying through counts it once, then it hides.
/// </summary>
public class CheckPointScript : MonoBehaviour
{
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "aircraft") {
			GameObject.Find ("Root").GetComponent<GamePlayScript> ().checkPointHasBeenAcheieved ();
			gameObject.SetActive (false);
		}
	}
}
