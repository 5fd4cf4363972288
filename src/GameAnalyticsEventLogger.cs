/*
 * Static methods send fixed-name design events, each with the value 0, through
 * GA.API.Design.NewEvent, so callers such as GamePlayScript can log progress events without
 * holding an instance.
 */
using UnityEngine;
using GA;

public class GameAnalyticsEventLogger : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public static void LogGameLaunchEvent ()
	{
		GA.API.Design.NewEvent ("FlightSim_Android_App_Launch", 0);
	}
	
	public static void LogSecondEpisodePlayedEvent ()
	{
		GA.API.Design.NewEvent ("FlightSim_Android_2nd_Episode_Unlocked", 0);
	}

	public static void LogThirdEpisodePlayedEvent ()
	{
		GA.API.Design.NewEvent ("FlightSim_Android_3rd_Episode_Unlocked", 0);
	}

	public static void LogGameEndEvent ()
	{
		GA.API.Design.NewEvent ("FlightSim_Android_ALL_LEVELS_COMPLETED", 0);
	}
}
