using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
	// 0 to 100, full at start.
	static float health = 100f;

	public static float getHealth ()
	{
		return health;
	}
}
