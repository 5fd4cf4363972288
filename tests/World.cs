using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared world: no objects, no prefs, the game's statics as at launch, and
/// the start's scenes and prefabs given to the engine.
/// </summary>
public abstract class World
{
	static readonly List<KeyValuePair<FieldInfo, object>> atLaunch = new List<KeyValuePair<FieldInfo, object>> ();

	/// <summary>Notes the game's static fields as they are at launch, with no prefs saved.</summary>
	static World ()
	{
		Engine.Reset ();
		foreach (Type type in typeof(Constant).Assembly.GetTypes ().Where (t => !t.ContainsGenericParameters))
			foreach (FieldInfo field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where (f => !f.IsLiteral && !f.IsInitOnly))
				atLaunch.Add (new KeyValuePair<FieldInfo, object> (field, Copy (field.GetValue (null))));
	}

	static object Copy (object value)
	{
		Array array = value as Array;
		return array == null ? value : array.Clone ();
	}

	protected World ()
	{
		Engine.Reset ();
		Debug.logEnabled = false;
		foreach (KeyValuePair<FieldInfo, object> field in atLaunch)
			field.Key.SetValue (null, Copy (field.Value));
		Scenes.Register ();
	}

	protected static GameObject Open (string prefab)
	{
		GameObject menu = (GameObject)Object.Instantiate (Resources.Load (prefab));
		Engine.Step ();
		return menu;
	}

	protected static void Click (string button)
	{
		Scenes.Click (button);
		Engine.Step ();
	}

	protected static bool Shown (string name)
	{
		return GameObject.Find (name);
	}

	protected static string Label (string name)
	{
		return GameObject.Find (name).GetComponent<UILabel> ().text;
	}

	protected static string Sprite (string name)
	{
		return GameObject.Find (name).GetComponent<UISprite> ().spriteName;
	}

	/// <summary>Loads the flight scene for the level and rank, as the mission menu does, and lets it start.</summary>
	protected static GameObject StartLevel (int level, int rank = 1)
	{
		Constant.CURRENT_LEVEL = level;
		Constant.CURRENT_MODE_IDENTIFIER = rank;
		Application.LoadLevel (Constant.DAY_SCENE_IDENTIFIER);
		Engine.Step (3);
		return GameObject.FindGameObjectWithTag ("aircraft");
	}

	protected static void TakeOff ()
	{
		Pilot.Throttle (0.5f);
		Pilot.TiltUp ();
		Engine.Run (8f);
	}

	protected static void Land (GameObject aircraft)
	{
		Pilot.Descend ();
		Pilot.TouchDown (aircraft);
		Engine.Run (2.5f);
	}
}
