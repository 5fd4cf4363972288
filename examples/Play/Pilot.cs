// The player's part of the start: the throttle slider, the device tilt and the runway the aircraft
// is brought onto, as the UI kit, the device and the physics would hand them to the scripts.
using UnityEngine;

public static class Pilot
{
	public static void Throttle (float value)
	{
		GameObject.Find ("speedSlider").GetComponent<UISlider> ().sliderValue = value;
	}

	public static void TiltUp ()
	{
		Input.acceleration = new Vector3 (0, -0.5f, 0.5f);
	}

	/// <summary>Throttle back and nose down until the altitude is under 10.</summary>
	public static void Descend ()
	{
		Throttle (0.3f);
		Input.acceleration = new Vector3 (0, 0.3f, -0.3f);
		for (int i = 0; i < 3000 && Hud.currentAltitude > 10f; i++)
			Engine.Step ();
	}

	/// <summary>Onto the runway: the aircraft sits at its height and touches its trigger.</summary>
	public static void TouchDown (GameObject aircraft)
	{
		GameObject runway = GameObject.Find ("Runway_Main");
		Vector3 position = aircraft.transform.position;
		aircraft.transform.position = new Vector3 (position.x, runway.transform.position.y, position.z);
		aircraft.SendMessage ("OnTriggerEnter", runway.GetComponent<Collider> ());
	}
}
