/*
 * A component that only holds a BoostEffect object reference.
 */
using UnityEngine;

public class PowerControler : MonoBehaviour
{
	public GameObject BoostEffect;
}
