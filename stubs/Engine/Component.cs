// Stands in for the game engine: components, behaviours and transforms with real parent/child math.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public override string name { get { return owner.name; } set { owner.name = value; } }

		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T> ()
		{
			return owner.GetComponent<T> ();
		}

		public Component GetComponent (Type type)
		{
			return owner.GetComponent (type);
		}

		public Component GetComponent (string type)
		{
			return owner.GetComponent (type);
		}

		public T[] GetComponentsInChildren<T> ()
		{
			return owner.GetComponentsInChildren<T> ();
		}

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public Renderer renderer { get { return GetComponent<Renderer> (); } }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				bool was = isActiveAndEnabled;
				isEnabled = value;
				MonoBehaviour b = this as MonoBehaviour;
				if (b != null && was && b.awoken)
					Engine.Send (b, "OnDisable");
				else if (b != null)
					Engine.Wake (b);
			}
		}

		public bool isActiveAndEnabled { get { return isEnabled && owner.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Calls the method after the given seconds of scaled time.</summary>
		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add (new Engine.Invocation { owner = this, method = methodName, due = Engine.clock + time });
		}

		/// <summary>Runs the routine at once up to its first yield; the player loop resumes it.</summary>
		public void StartCoroutine (IEnumerator routine)
		{
			// Returns nothing in this stub, unlike Unity, where StartCoroutine returns a Coroutine
			// handle that StopCoroutine accepts.
			Engine.Resume (new Engine.Routine { owner = this, body = routine });
		}
	}

	public enum Space
	{
		World,
		Self
	}

	public class Transform : Component
	{
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 scale = new Vector3 (1, 1, 1);
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }

		public Vector3 localScale { get { return scale; } set { scale = value; } }

		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler (value); } }

		/// <summary>
		/// Internal in this stub; Unity exposes lossyScale as a public read-only property.
		/// </summary>
		internal Vector3 lossyScale { get { return parentTransform == null ? scale : Vector3.Scale (parentTransform.lossyScale, scale); } }

		public Vector3 position {
			get { return parentTransform == null ? localPos : parentTransform.position + parentTransform.rotation * Vector3.Scale (parentTransform.lossyScale, localPos); }
			set { localPos = parentTransform == null ? value : Vector3.Scale (Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position), Vector3.Reciprocal (parentTransform.lossyScale)); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }

		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }

		/// <summary>Setting the parent keeps the world position, rotation and scale, as the engine does.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position, worldScale = lossyScale;
				Quaternion worldRotation = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = worldPosition;
				rotation = worldRotation;
				scale = value == null ? worldScale : Vector3.Scale (worldScale, Vector3.Reciprocal (value.lossyScale));
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			Rotate (xAngle, yAngle, zAngle, Space.Self);
		}

		public void Rotate (Vector3 eulerAngles)
		{
			Rotate (eulerAngles.x, eulerAngles.y, eulerAngles.z, Space.Self);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			Quaternion turn = Quaternion.Euler (xAngle, yAngle, zAngle);
			if (relativeTo == Space.Self)
				localRot = (localRot * turn).normalized;
			else
				rotation = (turn * rotation).normalized;
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate (float x, float y, float z)
		{
			position = position + rotation * new Vector3 (x, y, z);
		}
	}
}
