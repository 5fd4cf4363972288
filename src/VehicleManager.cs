using UnityEngine;

/// <summary>
/// The player's choices per vehicle, and the body textures of each cargo plane.
/// </summary>
public class VehicleManager : MonoBehaviour
{
	public class Vehicle
	{
		// Both 1-based.
		public int currentColor = 1;
		public int currentWheel = 1;
	}

	public static Vehicle[] vehicleArray = { new Vehicle (), new Vehicle (), new Vehicle () };
	public Texture[] CargoPlane01;
	public Texture[] CargoPlane02;
	public Texture[] CargoPlane03;
}
