/// <summary>
/// Shared state and tuning of the driving part. The values are chosen to fit their users:
/// CarMovement drives between MIN_SPEED 10 and MAX_SPEED 80, and HudMenuLocalize keeps boost on a
/// 0 to 100 scale and starts the road at z -420.
/// </summary>
public static class GameConstants
{
	public static bool IS_COLLIDED = false;
	public static bool IS_GAME_OVER = false;
	public static bool IS_INNVINCIBLE_MODE = false;
	public static bool IS_MULTIPLAYER_MODE = false;
	public static bool IS_BOOST_MOOD = false;
	public static bool STOP_FOLLOWING_CAMERA = false;
	public static int TOTAL_COINS = 0;
	// HudMenuLocalize starts each run at 20 of 100.
	public static float TOATL_BOOST = 20f;
	// Drained per frame while boosting: 20 lasts 200 frames.
	public static float BOOST_DECREMENT = 0.1f;
	// Boost lets CarMovement run this much above its MAX_SPEED of 80.
	public static float BOOST_SPEED_FACTOR = 20f;
	// Boost accelerates this many times faster than CarMovement's speedIncreament.
	public static float BOOST_INCREAMENT_FACTOR = 5f;
	public static float MULTIPLIER_SCORE = 0;
	// Multiplayer distance counts double.
	public static float MULTIPLIER_FACTOR = 2f;

	public static class GameVariable
	{
		public static float TIME = 0;
		public static float DISTANCE = 0;
		public static float SCORE = 0;
		public static int NEAR_MISS_COUNT = 0;
		public static float MAX_SPEED_TIME = 0;
		public static float TOTAL_WRONG_WAY_TIME = 0;
		// Just under CarMovement's MAX_SPEED of 80, so holding full speed counts.
		public static float MAX_SPEED_LIMIT = 75f;
		public static bool IS_AT_MAX_SPEED_LIMIT = false;
		public static bool IS_AT_WRONG_WAY = false;
		// HudMenuLocalize's startingZPosition.
		public static float STARTING_POSITION_Z = -420f;
		// Driving this far backwards counts as the wrong way.
		public static float WRONG_DISTANCE_THRESH_HOLD = 50f;
	}

	public static class GameProperties
	{
		// Read from UserPrefs by HudMenuLocalize at each start.
		public static bool IS_AUTO_ACCELRATION_MODE = false;
		public static bool IS_TILT_MODE = false;
		// FREE is the free ride, where CarMovement always stays upright and no wrong way counts.
		public const int FREE = 1;
		public static int CURRENT_MODE = 0;
	}

	public static class GamePathProperties
	{
		// Wrong-way time counts only on two-way roads.
		public const int TWO_WAY = 2;
		public static int CURRENT_WAY = 1;
	}
}
