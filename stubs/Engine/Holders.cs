// Stands in for the game engine: plain holders for sound, looks and text, and the attributes the scripts carry.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	/// <summary>Plays nothing; a one-shot prints the clip's name.</summary>
	public class AudioSource : Behaviour
	{
		public float volume = 1f;

		public void PlayOneShot (AudioClip clip)
		{
			if (clip)
				Debug.Log ("[sound] " + clip.name);
		}
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material () };

		public Material material { get { return materials [0]; } set { materials [0] = value; } }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUIText : Behaviour
	{
	}

	public class UnityException : Exception
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}

	/// <summary>AddComponent adds the required component first when the object lacks it.</summary>
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent (Type type)
		{
			this.type = type;
		}
	}
}
