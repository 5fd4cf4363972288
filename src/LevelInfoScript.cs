/*
 * Fixed spawn settings for an aircraft: world start position, airborne flag and speed.
 */
using UnityEngine;

public class LevelInfoScript : MonoBehaviour {
	//aircraft configurations
	public static Vector3 AIRCRAFT_POSITION = new Vector3(10679.25f,600f,-22864.31f);
	public const bool IS_GROUND_LEVEL = false;
	public const float SPEED = 600f;
}
