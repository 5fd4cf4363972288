/*
 * A component holding one static int, sensorFront, shared and starting at 0.
 */
using UnityEngine;

public class SensorFront : MonoBehaviour
{
	public static int sensorFront = 0;
}
