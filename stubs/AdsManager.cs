// Replaces the ad service: shows no ad, only prints that one would show.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public void DisplayAd ()
	{
		Debug.Log ("[ad] an ad would show here");
	}
}
