/*
 * A static table of per-level start settings for levels 1 to 20: aircraft position, rotation
 * vector, whether to start airborne and a time limit. Every public accessor first calls
 * updateParametersForLevel, which overwrites the shared static fields for the requested level, and
 * then returns one of them, so values are recomputed on each call. That call also has side
 * effects: it sets Constant.IS_LANDING_IS_FINAL_POINT and rewrites UserPrefs.isTutorialCompleted,
 * which ControlTutorialScript reads to decide whether to show its welcome.
 */
using UnityEngine;

public class LevelManagerScript : MonoBehaviour {

    /// <summary>
    /// These hold the results of the last updateParametersForLevel call. Only
    /// aircraftInitialRotationVector is public, so other code may read or change it between calls.
    /// </summary>
    static Vector3 aircraftInitialPosition;

    /// <summary>
    /// Each case from 1 to 20 sets this to false, and as a static bool it defaults to false, so
    /// shouldStartAircraftFromAir always returns false.
    /// </summary>
    static bool shouldAircraftStartFromAir;
    public static Vector3 aircraftInitialRotationVector;

    private static float levelTime;

    private static void updateParametersForLevel(int level) {

        Constant.IS_LANDING_IS_FINAL_POINT = true;
        // Levels 1 and 2, and any level of 0 or below, clear the tutorial flag so the tutorial
        // runs; higher levels set it and suppress the tutorial. UserPrefs.Save is not called here.
        if (level <= 2)
        {
            UserPrefs.isTutorialCompleted = false;
        }
        else
        {
            UserPrefs.isTutorialCompleted = true;
        }
        // Each case sets a start position and a rotation vector whose x and z are 0. Time limits
        // come in tiers: 300 for levels 1 to 5 and 9 to 10, 260 for 6 to 8, 370 for 11 to 14, 420
        // for 15 to 18 and 450 for 19 and 20.
        switch ( level )
        {
            case 1:
                shouldAircraftStartFromAir = false;
                aircraftInitialPosition = new Vector3(3462.135f, -64.56106f, -7736.44f );
                aircraftInitialRotationVector = new Vector3(0, -90, 0);
                levelTime = 300;
                break;
            case 2:
                shouldAircraftStartFromAir = false;
                aircraftInitialPosition = new Vector3(-9831.26f, -75.1f, -2927.39f);
                aircraftInitialRotationVector = new Vector3(0, 127.1f, 0);
                levelTime = 300;

                break;
            case 3:
                aircraftInitialPosition = new Vector3(-7552.94f, -39.1245f, -10030.5f);
                aircraftInitialRotationVector = new Vector3(0, -19.6f, 0);
                shouldAircraftStartFromAir = false;
                levelTime = 300;

                break;
            case 4:
                aircraftInitialPosition = new Vector3(-9477.67f, -76.19f, -3173.95f);
                aircraftInitialRotationVector = new Vector3(0, 0, 0);
                shouldAircraftStartFromAir = false;
                levelTime = 300;

                break;
            case 5:
                aircraftInitialPosition = new Vector3(-14223f, -71.07f, -5732.9f);
                aircraftInitialRotationVector = new Vector3(0, 91.21f, 0);
                shouldAircraftStartFromAir = false;
                levelTime = 300;

                break;
            case 6:
                levelTime = 260;
                aircraftInitialPosition = new Vector3(-1768.49f, -66.6f, -4039.592f);
                aircraftInitialRotationVector = new Vector3(0, 4.6f, 0);
                shouldAircraftStartFromAir = false;

                break;
            case 7:
                levelTime = 260;
                aircraftInitialPosition = new Vector3(6927.05f, -75.4281f, -2079.51f);
                aircraftInitialRotationVector = new Vector3(0, -52.47f, 0);
                shouldAircraftStartFromAir = false;

                break;
            // Level 8 uses the same start position and rotation as level 15, and level 4 the same
            // as level 19.
            case 8:
                levelTime = 260;
                aircraftInitialPosition = new Vector3(-7597.97f, -39.0039f, -9897.33f);
                aircraftInitialRotationVector = new Vector3(0, -18.82f, 0);
                shouldAircraftStartFromAir = false;

                break;
            case 9:
                levelTime = 300;
                aircraftInitialPosition = new Vector3(-4909.47f, -72.22f, -479.744f);
                aircraftInitialRotationVector = new Vector3(0, 89.59f, 0);
                shouldAircraftStartFromAir = false;

                break;
            case 10:
                levelTime = 300;
                aircraftInitialPosition = new Vector3(-9728.35f, -75.76f, -3329.71f);
                aircraftInitialRotationVector = new Vector3(0, 90f, 0);
                shouldAircraftStartFromAir = false;

                break;
            case 11:
                levelTime = 370;
                aircraftInitialPosition = new Vector3(-1776.9f, -39.19f, -627.493f);
                aircraftInitialRotationVector = new Vector3(0, -19.06f, 0);
                shouldAircraftStartFromAir = false;

                break;
            case 12:
                levelTime = 370;
                aircraftInitialPosition = new Vector3(-14252.4f, -69.94f, -5732.29f);
                aircraftInitialRotationVector = new Vector3(0, 91.66f, 0);
                shouldAircraftStartFromAir = false;

                break;
            case 13:
                levelTime = 370;
                aircraftInitialPosition = new Vector3(-1405.35f, -72.1811f, -7682.88f);
                aircraftInitialRotationVector = new Vector3(0, -89.5f, 0);
                shouldAircraftStartFromAir = false;

                break;
            // This is the same as level 13 except 80 units further along negative x.
            case 14:
                levelTime = 370;
                aircraftInitialPosition = new Vector3(-1485.35f, -72.1811f, -7682.88f);
                aircraftInitialRotationVector = new Vector3(0, -89.5f, 0);
                shouldAircraftStartFromAir = false;

                break;
            case 15:
                levelTime = 420;
                aircraftInitialPosition = new Vector3(-7597.97f, -39.0039f, -9897.33f);
                aircraftInitialRotationVector = new Vector3(0, -18.82f, 0);
                shouldAircraftStartFromAir = false;

                break;
            case 16:
                levelTime = 420;
                aircraftInitialPosition = new Vector3(4302, -49.402f, 339.16f);
                aircraftInitialRotationVector = new Vector3(0, -199.5f, 0);
                shouldAircraftStartFromAir = false;

                break;
            case 17:
                levelTime = 420;
                aircraftInitialPosition = new Vector3(3447.1f, -64.8121f, -7735.49f);
                aircraftInitialRotationVector = new Vector3(0, -90.8f, 0);
                shouldAircraftStartFromAir = false;

                break;
            case 18:
                levelTime = 420;
                aircraftInitialPosition = new Vector3(-4901.57f, -73.0405f, -480.745f);
                aircraftInitialRotationVector = new Vector3(0, 90f, 0);
                shouldAircraftStartFromAir = false;

                break;
            case 19:
                levelTime = 450;
                aircraftInitialPosition = new Vector3(-9477.67f, -76.19f, -3173.95f);
                aircraftInitialRotationVector = new Vector3(0, 0, 0);
                shouldAircraftStartFromAir = false;

                break;
            case 20:
                levelTime = 450;
                aircraftInitialPosition = new Vector3(7123.007f, -76.6004f, -2173.35f);
                aircraftInitialRotationVector = new Vector3(0, -90.8f, 0);
                shouldAircraftStartFromAir = false;

                break;
            // Any other level, such as 0 or 21, sets only levelTime, to 0. Position, rotation and
            // the airborne flag keep whatever the previous call left in them.
            default:
                levelTime = 0;
                break;
        }
    }

    /// <summary>
    /// Each accessor reruns the full update, so calling all four for one level repeats the table
    /// lookup and the flag writes four times.
    /// </summary>
    public static bool shouldStartAircraftFromAir(int level) {
        updateParametersForLevel(level);
        return shouldAircraftStartFromAir;
    }

    public static Vector3 aircraftPositionForLevel(int level) {
        updateParametersForLevel(level);
        return aircraftInitialPosition;
    }

    public static Vector3 aircraftRotationForLevel(int level) {
        updateParametersForLevel(level);
        return aircraftInitialRotationVector;
    }

    public static float timeForLevel(int level) {
        updateParametersForLevel(level);

        // The instruction episode overrides the time with 10000000, far above any level's tier.
        // The override is stored in levelTime, but the next call recomputes it.
        if (Constant.CURRENT_EPISODE_IDENTIFIER == "instruction") {
            levelTime = 10000000;
        }
        return levelTime;
    }
}
