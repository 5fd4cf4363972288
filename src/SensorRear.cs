/*
 * A component holding one static int, sensorRear, shared and starting at 0.
 */
using UnityEngine;

public class SensorRear : MonoBehaviour
{
	public static int sensorRear = 0;
}
