using UnityEngine;

/// <summary>
/// Saved progress and settings as static fields. They are read from PlayerPrefs when the class is
/// first used and written back by Save.
/// </summary>
public static class UserPrefs
{
	public static bool isTutorialCompleted;
	public static float rpmValue;
	// Both 1-based.
	public static int currentVehicle;
	public static int currentEpisode;
	/// <summary>
	/// The count of unlocked levels, one entry per episode.
	/// </summary>
	public static int[] unlockLevelsArrays = new int[Constant.GAME_MAX_EP];
	public static bool isAutoAcceleration;
	public static bool isAutoTilt;

	/// <summary>
	/// The sound setting, the same value PlayerPrefManager sets and reads.
	/// </summary>
	public static bool isSound {
		get { return PlayerPrefManager.IsSoundEnabled (); }
	}

	/// <summary>
	/// The rated flag that PlayerPrefManager.UserHasRatedApplication sets.
	/// </summary>
	public static bool isRatesUS {
		get { return PlayerPrefs.GetInt ("RatedApplication", 0) == 1; }
	}

	static UserPrefs ()
	{
		isTutorialCompleted = PlayerPrefs.GetInt ("TutorialCompleted", 0) == 1;
		rpmValue = PlayerPrefs.GetFloat ("RpmValue", 0f);
		currentVehicle = PlayerPrefs.GetInt ("CurrentVehicle", 1);
		currentEpisode = PlayerPrefs.GetInt ("CurrentEpisode", 1);
		for (int i = 0; i < unlockLevelsArrays.Length; i++) {
			unlockLevelsArrays [i] = PlayerPrefs.GetInt ("UnlockedLevels_" + (i + 1), 1);
		}
		isAutoAcceleration = PlayerPrefs.GetInt ("AutoAcceleration", 0) == 1;
		isAutoTilt = PlayerPrefs.GetInt ("AutoTilt", 0) == 1;
	}

	public static void Save ()
	{
		PlayerPrefs.SetInt ("TutorialCompleted", isTutorialCompleted ? 1 : 0);
		PlayerPrefs.SetFloat ("RpmValue", rpmValue);
		PlayerPrefs.SetInt ("CurrentVehicle", currentVehicle);
		PlayerPrefs.SetInt ("CurrentEpisode", currentEpisode);
		for (int i = 0; i < unlockLevelsArrays.Length; i++) {
			PlayerPrefs.SetInt ("UnlockedLevels_" + (i + 1), unlockLevelsArrays [i]);
		}
		PlayerPrefs.SetInt ("AutoAcceleration", isAutoAcceleration ? 1 : 0);
		PlayerPrefs.SetInt ("AutoTilt", isAutoTilt ? 1 : 0);
		PlayerPrefs.Save ();
	}
}
