using UnityEngine;

/// <summary>
/// The radar on the HUD: one indicator per checkpoint of the level, turned with the aircraft.
/// </summary>
public class RadarScript : MonoBehaviour
{
	public void createRadarIndicators (Transform level)
	{
		for (int i = 0; i < level.childCount; i++) {
			Transform checkpoint = level.GetChild (i);
			if (checkpoint.GetComponent<CheckPointScript> ()) {
				GameObject indicator = new GameObject ("indicator_" + checkpoint.name);
				indicator.transform.parent = transform;
			}
		}
	}

	public void rotateRadar (float x, float y, float z)
	{
		transform.Rotate (x, y, z);
	}
}
