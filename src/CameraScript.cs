/*
 * Holds a target transform that setTarget sets to the aircraft-tagged object.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
	public Transform target;

	public void setTarget ()
	{
		target = GameObject.FindGameObjectWithTag ("aircraft").transform;
	}
}
