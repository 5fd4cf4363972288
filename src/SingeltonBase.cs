using UnityEngine;

/// <summary>
/// The one T of the game: the one in the scene, or a new GameObject carrying a T. Either way it is
/// kept across scene loads.
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				instance = (T)FindObjectOfType (typeof(T));
				if (instance == null) {
					instance = new GameObject (typeof(T).Name).AddComponent<T> ();
				}
				DontDestroyOnLoad (instance.gameObject);
			}
			return instance;
		}
	}
}
