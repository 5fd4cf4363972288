// Replaces the analytics service: each design event is printed and kept in a list.
using System.Collections.Generic;

namespace GA
{
	public static class API
	{
		public static class Design
		{
			public static readonly List<string> events = new List<string> ();

			public static void NewEvent (string eventName, float value)
			{
				events.Add (eventName);
				UnityEngine.Debug.Log ("[analytics] " + eventName + " " + value);
			}
		}
	}
}
