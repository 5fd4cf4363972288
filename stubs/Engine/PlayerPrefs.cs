// Stands in for the game engine: player prefs kept in memory, written to a file by Save and read back on first use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string file = Path.Combine (AppContext.BaseDirectory, "playerprefs.txt");
		static Dictionary<string, string> values;

		/// <summary>The file the prefs live in; pointing at another reads that one on next use.</summary>
		public static string path {
			get { return file; }
			set {
				file = value;
				values = null;
			}
		}

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string> ();
					if (File.Exists (file))
						foreach (string line in File.ReadAllLines (file))
							values [line.Substring (0, line.IndexOf ('='))] = line.Substring (line.IndexOf ('=') + 1);
				}
				return values;
			}
		}

		static string Get (string key)
		{
			string value;
			return Values.TryGetValue (key, out value) ? value : null;
		}

		public static int GetInt (string key, int defaultValue)
		{
			string value = Get (key);
			return value == null ? defaultValue : int.Parse (value, CultureInfo.InvariantCulture);
		}

		public static void SetInt (string key, int value)
		{
			Values [key] = value.ToString (CultureInfo.InvariantCulture);
		}

		public static float GetFloat (string key, float defaultValue)
		{
			string value = Get (key);
			return value == null ? defaultValue : float.Parse (value, CultureInfo.InvariantCulture);
		}

		public static void SetFloat (string key, float value)
		{
			Values [key] = value.ToString ("R", CultureInfo.InvariantCulture);
		}

		public static void Save ()
		{
			File.WriteAllLines (file, Values.Select (v => v.Key + "=" + v.Value));
		}

		/// <summary>Forgets every key, in memory and, on the next Save, in the file.</summary>
		public static void DeleteAll ()
		{
			values = new Dictionary<string, string> ();
		}
	}
}
