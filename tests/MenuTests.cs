/*
 * Menu tests: rank and mission selection prefabs are opened with `Open`, and the smaller menus are
 * assembled with `Scenes.Buttons`. They check which ranks and levels are locked, which scene or
 * menu each button leads to, and what the menus store in Constant, UserPrefs and
 * PlayerPrefManager. Also covered are the rate-us prompt cadence, badge closing, medal lock icons
 * and the fixed analytics events.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class RankMenuTests : World
{
	const string Menu = "Menus_New/MissionModeSelectionMenu";

	[Fact]
	public void LockedRankClickedDoesNothingAndTheFirstRankOpensItsMissions ()
	{
		Open (Menu);
		Assert.True (Shown ("lock_2") && Shown ("lock_3"));
		// The medium rank is still locked, so clicking it leaves the rank menu open.
		Click ("mediumBtn");
		Assert.True (Shown ("MissionModeSelectionMenu(Clone)"));
		Assert.False (Shown ("MissionSelectionMenu(Clone)"));
		Click ("easyBtn");
		Assert.False (Shown ("MissionModeSelectionMenu(Clone)"));
		Assert.True (Shown ("MissionSelectionMenu(Clone)"));
		Assert.Equal (1, Constant.CURRENT_MODE_IDENTIFIER);
	}

	[Fact]
	public void RanksUpToTheHighestUnlockedAreOpenWithTheDefaultTilt ()
	{
		PlayerPrefManager.UnlockNextEP ();
		PlayerPrefManager.UnlockNextEP ();
		Constant.AIRCRAFT_ROTATION_SENSITIVITY_FACTOR = 1f;
		Open (Menu);
		Assert.False (Shown ("lock_2") || Shown ("lock_3"));
		Click ("hardBtn");
		Assert.Equal (3, Constant.CURRENT_MODE_IDENTIFIER);
		// Opening a rank sets the tilt sensitivity back to its default, whatever value it had
		// before.
		Assert.Equal (Constant.AIRCRAFT_DEFAULT_ROTATION_SENSITIVITY_FACTOR, Constant.AIRCRAFT_ROTATION_SENSITIVITY_FACTOR);
		Assert.True (Shown ("MissionSelectionMenu(Clone)"));
	}

	[Fact]
	public void PracticeOpensTheInstructionMissions ()
	{
		Open (Menu);
		Click ("practiceBtn");
		Assert.Equal (Constant.INSTRUCTIONS_IDENTIFIER, Constant.CURRENT_EPISODE_IDENTIFIER);
		Assert.Equal (1, Constant.CURRENT_MODE_IDENTIFIER);
		Assert.True (Shown ("MissionSelectionMenu(Clone)"));
	}

	[Theory]
	[InlineData ("homeBtn")]
	[InlineData ("backBtn")]
	[InlineData (null)]
	public void HomeBackAndEscapeReturnToTheMainMenu (string button)
	{
		Open (Menu);
		if (button == null) {
			Input.pressed.Add (KeyCode.Escape);
			Engine.Step ();
		} else {
			Click (button);
		}
		Assert.True (Shown ("MainMenu(Clone)"));
		Assert.False (Shown ("MissionModeSelectionMenu(Clone)"));
	}
}

public class MissionMenuTests : World
{
	const string Menu = "Menus_New/MissionSelectionMenu";

	static int LocksShown ()
	{
		// Counts how many of lock_1 to lock_6 are found by tag, using GameObject's conversion to
		// bool.
		return Enumerable.Range (1, 6).Count (i => GameObject.FindGameObjectWithTag ("lock_" + i));
	}

	[Fact]
	public void TitleAndLocksFollowTheRankAndItsProgress ()
	{
		PlayerPrefManager.UnlockNextEP ();
		for (int i = 0; i < 3; i++)
			PlayerPrefManager.UnlockNextLevel ();
		Constant.CURRENT_MODE_IDENTIFIER = 2;
		Open (Menu);
		Assert.Equal ("first-officer", Sprite ("title"));
		Assert.Null (GameObject.FindGameObjectWithTag ("lock_4"));
		Assert.NotNull (GameObject.FindGameObjectWithTag ("lock_5"));
		// Three unlocks open levels 1 to 4 of rank 2, leaving lock_5 and lock_6, so two locks
		// show.
		Assert.Equal (2, LocksShown ());
	}

	[Fact]
	public void LockedLevelIsIgnoredAndAnOpenOneLoadsTheEveningScene ()
	{
		Open (Menu);
		// With no progress only level 1 is open, so levels 2 to 6 show five locks.
		Assert.Equal (5, LocksShown ());
		Click ("levelBtn_2");
		Assert.Equal ("", Application.loadedLevelName);
		Click ("levelBtn_1");
		Assert.Equal (Constant.DAY_SCENE_IDENTIFIER, Application.loadedLevelName);
		Assert.Equal (1, Constant.CURRENT_LEVEL);
	}

	[Fact]
	public void LowerRankHasEveryLevelOpenAndTheLastOneFliesAtNight ()
	{
		PlayerPrefManager.UnlockNextEP ();
		Open (Menu);
		// Once a higher rank is unlocked, the rank below shows no locks.
		Assert.Equal (0, LocksShown ());
		Click ("levelBtn_6");
		Assert.Equal (Constant.NIGHT_SCENE_IDENTIFIER, Application.loadedLevelName);
		Assert.Equal (6, Constant.CURRENT_LEVEL);
	}

	[Fact]
	public void HomeReturnsToTheMainMenuAndEscapeToTheRanks ()
	{
		Open (Menu);
		Click ("homeBtn");
		Assert.True (Shown ("MainMenu(Clone)"));
		Assert.False (Shown ("MissionSelectionMenu(Clone)"));
		Open (Menu);
		Input.pressed.Add (KeyCode.Escape);
		Engine.Step ();
		// Escape goes back one step to the rank menu, while home goes all the way to the main
		// menu.
		Assert.True (Shown ("MissionModeSelectionMenu(Clone)"));
		Assert.False (Shown ("MissionSelectionMenu(Clone)"));
	}
}

public class SmallMenuTests : World
{
	[Fact]
	public void DayOrNightIsChosenAndTheMainSelectionMenuReturns ()
	{
		GameObject menu = Scenes.Make ("ModeMenu", null, "ModeMenu");
		Scenes.Buttons<ModeSelectionMenuScript> (menu, "daySelectBtn", "nightSelectBtn", "backBtn");
		Click ("nightSelectBtn");
		Assert.Equal (Constant.NIGHT_IDENTIFIER, Constant.CURRENT_EPISODE_IDENTIFIER);
		Assert.True (Shown ("MainSelectionMenu(Clone)"));
		Assert.False (Shown ("ModeMenu"));
	}

	[Fact]
	public void PlaneChoiceSetsItsTopSpeedAndTheThumbnailShowsIt ()
	{
		GameObject menu = Scenes.Make ("PlaneMenu", null, "PlaneMenu");
		Scenes.Buttons<PlaneSelectionMenuScript> (menu, "HarrierBtn", "F18Btn", "F22Btn", "homeBtn", "backBtn");
		Click ("F18Btn");
		Assert.Equal ("F18", Constant.CURRENT_AIRCRAFT_IDENTIFIER);
		Assert.Equal (1200f, Constant.AIRCRAFT_MAX_SPEED);
		Assert.True (Shown ("MainSelectionMenu(Clone)"));
		Assert.False (Shown ("PlaneMenu"));
		GameObject holder = Scenes.Make ("planeThumbnail");
		holder.transform.position = new Vector3 (5, 6, 7);
		Scenes.Make ("thumbnail").AddComponent<SetPlaneThumbnailScript> ();
		Engine.Step ();
		Transform thumbnail = GameObject.Find ("thumbnail_F18(Clone)").transform;
		Assert.Same (holder.transform, thumbnail.parent);
		// The F18 thumbnail is instantiated under planeThumbnail at the holder's height of 6.
		Assert.Equal (6f, thumbnail.position.y);
	}

	[Fact]
	public void SettingsAreShownAndSavedAndSoundOffMutesTheEngine ()
	{
		GameObject menu = Scenes.Make ("SettingsMenu", null, "SettingsMenu");
		UISlider slider = Scenes.Make ("senstivitySlider", menu).AddComponent<UISlider> ();
		slider.eventReceiver = slider.gameObject;
		slider.functionName = "OnSensitivitySliderChange";
		foreach (string name in new[] { "musicOnBtn", "musicOffBtn", "soundOnBtn", "soundOffBtn" }) {
			GameObject button = Scenes.Make (name, menu);
			button.AddComponent<UIImageButton> ().target = button.AddComponent<UISprite> ();
		}
		Scenes.Buttons<SettingsMenuScript> (menu, "closeBtn");
		foreach (UISprite sprite in menu.GetComponentsInChildren<UISprite> ())
			sprite.gameObject.AddComponent<SettingsMenuScript> ();
		slider.gameObject.AddComponent<SettingsMenuScript> ();
		Engine.Step ();
		// A slider value of 0.875 comes from the stored sensitivity. Moving the slider to 0.5
		// gives a rotation factor of 2.
		Assert.Equal (0.875f, slider.sliderValue);
		Assert.Equal ("on-selected", Sprite ("soundOnBtn"));
		slider.sliderValue = 0.5f;
		Assert.Equal (2f, Constant.AIRCRAFT_ROTATION_SENSITIVITY_FACTOR);
		Click ("soundOffBtn");
		Click ("musicOffBtn");
		Assert.Equal ("off-selected", Sprite ("soundOffBtn"));
		// Each on and off pair swaps selected and unselected sprites.
		Assert.Equal ("on-unselected", Sprite ("soundOnBtn"));
		PlayerPrefs.path = PlayerPrefs.path;
		Assert.Equal (0.5f, PlayerPrefManager.GetAccelerometerSenstivityValue ());
		Assert.False (PlayerPrefManager.IsMusicEnabled ());
		Assert.False (UserPrefs.isSound);
		Input.pressed.Add (KeyCode.Escape);
		Engine.Step ();
		Assert.False (Shown ("SettingsMenu"));
		// With sound off, a level started afterwards has its engine audio at volume 0.
		Assert.Equal (0f, StartLevel (3).GetComponent<AudioSource> ().volume);
	}

	[Fact]
	public void RateUsShowsEveryThirdLevelUntilRated ()
	{
		for (int levels = 1; levels <= 9; levels++) {
			PlayerPrefManager.ReportLevelCompleted ();
			Constant.DisplayRateUsDialog ();
			Engine.Step ();
			// The prompt appears after the 3rd and 6th completed levels. "Later" at 3 keeps it
			// coming, "rate" at 6 sets isRatesUS, and so nothing shows at 9.
			Assert.Equal (levels == 3 || levels == 6, Shown ("LevelRateUs(Clone)"));
			if (levels == 3)
				Click ("laterBtn");
			if (levels == 6)
				Click ("rateBtn");
			Assert.Equal (levels >= 6, UserPrefs.isRatesUS);
		}
	}

	[Fact]
	public void EachCloseButtonRemovesItsOwnBadge ()
	{
		Open ("EpisodesuccessPrefabs/squadronBadge");
		Open ("EpisodesuccessPrefabs/comnaderbadge");
		// The commander badge's CloseBttn removes only that badge, and the squadron badge's
		// ExitBttn removes the other.
		Click ("CloseBttn");
		Assert.Null (GameObject.FindGameObjectWithTag ("comanderBadge"));
		Assert.NotNull (GameObject.FindGameObjectWithTag ("squadronBadge"));
		Click ("ExitBttn");
		Assert.Null (GameObject.FindGameObjectWithTag ("squadronBadge"));
	}

	[Theory]
	[InlineData (1, 0)]
	[InlineData (2, 4)]
	[InlineData (3, 5)]
	public void LockIconsClearUpToTheRanksOpenLevel (int rank, int locksLeft)
	{
		PlayerPrefManager.UnlockNextEP ();
		// One rank and one level are unlocked, so rank 2 has levels 1 and 2 open and locks 3 to 6
		// stay: 4 locks. Rank 1 shows none, and rank 3 has only level 1 open and shows 5.
		PlayerPrefManager.UnlockNextLevel ();
		for (int i = 1; i <= 6; i++)
			Scenes.Make ("lock_" + i);
		Constant.CURRENT_MODE_IDENTIFIER = rank;
		Scenes.Make ("medals").AddComponent<MedalDisplayManager> ();
		Engine.Step ();
		Assert.Equal (locksLeft, Enumerable.Range (1, 6).Count (i => Shown ("lock_" + i)));
	}

	[Fact]
	public void AnalyticsLoggerSendsItsFixedEvents ()
	{
		GameAnalyticsEventLogger.LogGameLaunchEvent ();
		GameAnalyticsEventLogger.LogSecondEpisodePlayedEvent ();
		GameAnalyticsEventLogger.LogThirdEpisodePlayedEvent ();
		GameAnalyticsEventLogger.LogGameEndEvent ();
		// The four logger calls send their events in call order.
		Assert.Equal (new[] { "FlightSim_Android_App_Launch", "FlightSim_Android_2nd_Episode_Unlocked", "FlightSim_Android_3rd_Episode_Unlocked", "FlightSim_Android_ALL_LEVELS_COMPLETED" }, GA.API.Design.events);
	}
}
