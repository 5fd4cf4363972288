/*
 * A component that only holds a reference to a motionBlur behaviour.
 */
using UnityEngine;

public class SmoothFollowCSharp : MonoBehaviour
{
	public Behaviour motionBlur;
}
