using UnityEngine;

public class SwitchCameras : MonoBehaviour
{
	public static int currentCamera = 0;
	public GameObject[] cameras;

	/// <summary>
	/// Only the camera at currentCamera stays active.
	/// </summary>
	public void swtichCamera ()
	{
		for (int i = 0; i < cameras.Length; i++) {
			cameras [i].SetActive (i == currentCamera);
		}
	}
}
