/*
 * A component holding one static int, sensorFrontUp, shared and starting at 0.
 */
using UnityEngine;

public class SensorFrontUp : MonoBehaviour
{
	public static int sensorFrontUp = 0;
}
