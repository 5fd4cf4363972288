/*
 * A singleton that forwards named design events to GA with value 0.
 */
using UnityEngine;

public class GAManager : SingeltonBase<GAManager>
{
	public void LogDesignEvent (string eventName)
	{
		GA.API.Design.NewEvent (eventName, 0);
	}
}
