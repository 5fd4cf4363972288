using System;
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
	protected World ()
	{
		Engine.Reset ();
		Debug.logEnabled = false;
		foreach (Type type in typeof(Constant).Assembly.GetTypes ())
			if (!type.ContainsGenericParameters && type.TypeInitializer != null)
				type.TypeInitializer.Invoke (null, null);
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
}
