using UnityEngine;

/// <summary>
/// Plays the game's sounds and enters its states: the end-of-mission menus and the driving part's
/// crash.
/// </summary>
[RequireComponent (typeof(AudioSource))]
public class GameManager : SingeltonBase<GameManager>
{
	public enum SoundState
	{
		BUTTONCLICKSOUND,
		VEHICLECRASHSOUND,
		LEVELSUCCESSSOUND,
		LEVELFAILSOUND
	}

	public enum GameState
	{
		GAMEPLAY,
		LOADING,
		VEHICLESELECTIONMENU,
		LEVELCOMPLETE,
		LEVELFAIL,
		CAMERAROTATION
	}

	/// <summary>
	/// One clip per SoundState, in its order.
	/// </summary>
	public AudioClip[] sounds = new AudioClip[4];
	private GameState currentState;

	public void ChangeState (SoundState sound)
	{
		if (UserPrefs.isSound) {
			audio.PlayOneShot (sounds [(int)sound]);
		}
	}

	public void ChangeState (SoundState sound, GameState state)
	{
		ChangeState (sound);
		currentState = state;
		switch (state) {
		case GameState.LEVELCOMPLETE:
			showMenu ("MissionCompleteMenu");
			// As after the checkpoint path's menu in GamePlayScript.
			SingeltonBase<AdsManager>.Instance.DisplayAd ();
			Constant.DisplayRateUsDialog ();
			break;
		case GameState.LEVELFAIL:
			showMenu ("MissionFailedMenu");
			break;
		case GameState.CAMERAROTATION:
			// The driving part's crash ends the run: the vehicle stops and the camera no longer
			// follows it.
			GameConstants.IS_GAME_OVER = true;
			GameConstants.STOP_FOLLOWING_CAMERA = true;
			break;
		case GameState.LOADING:
			GameConstants.IS_GAME_OVER = false;
			break;
		}
	}

	public GameState GetCurrentGameState ()
	{
		return currentState;
	}

	/// <summary>
	/// LevelControllerScript finds the menu, and checks its buttons' root, by the plain name.
	/// </summary>
	void showMenu (string menuName)
	{
		GameObject menu = (GameObject)Instantiate (Resources.Load ("Menus_New/" + menuName));
		menu.name = menuName;
	}
}
