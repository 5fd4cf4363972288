using UnityEngine;

public class BikerManager : MonoBehaviour
{
	public GameObject[] wheels;

	/// <summary>
	/// Shows the chosen wheel model, 1-based, and hides the others.
	/// </summary>
	public void setBiker (int wheel)
	{
		for (int i = 0; i < wheels.Length; i++) {
			wheels [i].SetActive (i == wheel - 1);
		}
	}
}
