using UnityEngine;

/// <summary>
/// Rank and level progress, medals and settings kept in PlayerPrefs; every change is saved at once.
/// </summary>
public static class PlayerPrefManager
{
	static void SetInt (string key, int value)
	{
		PlayerPrefs.SetInt (key, value);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// The highest unlocked rank, 1 to Constant.GAME_MAX_EP.
	/// </summary>
	public static int GetMaxEP ()
	{
		return PlayerPrefs.GetInt ("MaxEP", 1);
	}

	/// <summary>
	/// Opens the next rank, which starts again at level 1.
	/// </summary>
	public static void UnlockNextEP ()
	{
		PlayerPrefs.SetInt ("MaxEP", GetMaxEP () + 1);
		SetInt ("LevelNumber", 1);
	}

	/// <summary>
	/// The highest unlocked level in the highest unlocked rank.
	/// </summary>
	public static int GetLevelNumber ()
	{
		return PlayerPrefs.GetInt ("LevelNumber", 1);
	}

	public static void UnlockNextLevel ()
	{
		SetInt ("LevelNumber", GetLevelNumber () + 1);
	}

	public static void ReportLevelCompleted ()
	{
		SetInt ("LevelsCompleted", NumberOfLevelCompletedSoFar () + 1);
	}

	public static int NumberOfLevelCompletedSoFar ()
	{
		return PlayerPrefs.GetInt ("LevelsCompleted", 0);
	}

	public static void SetMedal (int mode, int level, int medal)
	{
		SetInt ("Medal_" + mode + "_" + level, medal);
	}

	/// <summary>
	/// The slider value, 0 to 1; the rotation factor is four times it, so the default gives the
	/// default factor.
	/// </summary>
	public static float GetAccelerometerSenstivityValue ()
	{
		return PlayerPrefs.GetFloat ("Sensitivity", Constant.AIRCRAFT_DEFAULT_ROTATION_SENSITIVITY_FACTOR / 4);
	}

	public static void UpdateAccelerometerSenstivityValue (float value)
	{
		PlayerPrefs.SetFloat ("Sensitivity", value);
		PlayerPrefs.Save ();
	}

	public static bool IsMusicEnabled ()
	{
		return PlayerPrefs.GetInt ("Music", 1) == 1;
	}

	public static void SetMusicEnabled (bool enabled)
	{
		SetInt ("Music", enabled ? 1 : 0);
	}

	public static bool IsSoundEnabled ()
	{
		return PlayerPrefs.GetInt ("Sound", 1) == 1;
	}

	public static void SetSoundEnabled (bool enabled)
	{
		SetInt ("Sound", enabled ? 1 : 0);
	}

	public static void UserHasRatedApplication ()
	{
		SetInt ("RatedApplication", 1);
	}
}
