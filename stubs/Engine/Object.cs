// Stands in for the game engine: objects, game objects and their lookups (no rendering, no physics).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull (Object o)
		{
			return (object)o == null || o.destroyed;
		}

		public static implicit operator bool (Object o)
		{
			return !IsNull (o);
		}

		public static bool operator == (Object a, Object b)
		{
			if (IsNull (a) || IsNull (b))
				return IsNull (a) && IsNull (b);
			return (object)a == (object)b;
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return base.Equals (other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		/// <summary>A live copy of a prefab from Resources.Load, built as the host gave it and named "name(Clone)".</summary>
		public static Object Instantiate (Object original)
		{
			GameObject prefab = original as GameObject;
			if (prefab == null || prefab.prefabBuilder == null)
				throw new NotSupportedException ("only prefabs from Resources.Load can be instantiated");
			GameObject clone = null;
			Engine.Build (() => {
				clone = prefab.prefabBuilder ();
				clone.name = prefab.name + "(Clone)";
			});
			return clone;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = (GameObject)Instantiate (original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy (Object obj)
		{
			if (obj)
				Engine.destroyQueue.Add (obj);
		}

		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
			go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object FindObjectOfType (Type type)
		{
			return Engine.objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent (type)).FirstOrDefault (c => c != null);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal Func<GameObject> prefabBuilder;
		internal bool keepOnLoad;
		bool active = true;

		public GameObject (string name) : this (name, null)
		{
		}

		internal GameObject (string name, Func<GameObject> prefabBuilder)
		{
			this.name = name;
			this.prefabBuilder = prefabBuilder;
			transform = new Transform ();
			Attach (transform);
			if (prefabBuilder == null)
				Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && prefabBuilder == null && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (active == value)
				return;
			List<MonoBehaviour> before = Behaviours ().Where (b => b.awoken && b.isActiveAndEnabled).ToList ();
			active = value;
			foreach (MonoBehaviour b in before.Where (b => !b.isActiveAndEnabled))
				Engine.Send (b, "OnDisable");
			foreach (MonoBehaviour b in Behaviours ())
				Engine.Wake (b);
		}

		List<MonoBehaviour> Behaviours ()
		{
			return GetComponentsInChildren<MonoBehaviour> (true).ToList ();
		}

		void Attach (Component c)
		{
			c.owner = this;
			components.Add (c);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes (typeof(RequireComponent), true))
				if (GetComponent (need.type) == null)
					AddComponent (need.type);
			Component c = (Component)Activator.CreateInstance (type);
			Attach (c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null) {
				Engine.behaviours.Add (b);
				Engine.Wake (b);
			}
			return c;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault (c => type.IsInstanceOfType (c));
		}

		public Component GetComponent (string type)
		{
			return components.FirstOrDefault (c => c.GetType ().Name == type);
		}

		public T[] GetComponentsInChildren<T> ()
		{
			return GetComponentsInChildren<T> (false);
		}

		internal T[] GetComponentsInChildren<T> (bool includeInactive)
		{
			List<T> found = components.OfType<T> ().ToList ();
			foreach (Transform child in transform.children)
				if (includeInactive || child.gameObject.activeSelf)
					found.AddRange (child.gameObject.GetComponentsInChildren<T> (includeInactive));
			return found.ToArray ();
		}

		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public void SendMessage (string methodName)
		{
			SendMessage (methodName, null);
		}

		/// <summary>Calls the method on every behaviour of this object; inactive objects get no messages.</summary>
		public void SendMessage (string methodName, object value)
		{
			if (!activeInHierarchy)
				return;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				Engine.Send (b, methodName, value);
		}

		static IEnumerable<GameObject> Live ()
		{
			return Engine.objects.Where (o => o.activeInHierarchy).ToList ();
		}

		public static GameObject Find (string name)
		{
			return Live ().FirstOrDefault (o => o.name == name);
		}

		public static GameObject FindWithTag (string tag)
		{
			return FindGameObjectWithTag (tag);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Live ().FirstOrDefault (o => o.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Live ().Where (o => o.tag == tag).ToArray ();
		}
	}
}
