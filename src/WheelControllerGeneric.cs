using UnityEngine;

namespace TalteVan
{
	public class WheelControllerGeneric : MonoBehaviour
	{
		/// <summary>
		/// Removes the vehicle's Rigidbody, so the wreck no longer drives.
		/// </summary>
		public void RemovePhysics ()
		{
			Destroy (GetComponent<Rigidbody> ());
		}
	}
}
