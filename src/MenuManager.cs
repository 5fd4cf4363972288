using UnityEngine;
using System.Collections;

public class MenuManager : SingeltonBase<MenuManager>
{
	public bool isVehicleMenuPresent = false;

	/// <summary>
	/// Reloads the current scene after the delay. The wait runs on this object, because the button
	/// that starts it is destroyed with its menu in the same click.
	/// </summary>
	public IEnumerator LoadScene (float delay)
	{
		StartCoroutine (reloadScene (delay));
		yield break;
	}

	IEnumerator reloadScene (float delay)
	{
		yield return new WaitForSeconds (delay);
		Application.LoadLevel (Application.loadedLevelName);
	}

	/// <summary>
	/// Starts the level chosen in the driving part's level menu, in the day or night scene.
	/// </summary>
	public void SwitchNextMenu ()
	{
		if (Constant.CURRENT_EPISODE_IDENTIFIER == Constant.NIGHT_IDENTIFIER) {
			Constant.loadScene (Constant.NIGHT_SCENE_IDENTIFIER);
		} else {
			Constant.loadScene (Constant.DAY_SCENE_IDENTIFIER);
		}
	}
}
