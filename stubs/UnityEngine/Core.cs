// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform), not the engine itself. Every GameObject made goes into the current
// scene, and the scripts' own Awake, Start, Update and LateUpdate are called by reflection (see
// Host). Positions have no parent offsets: local* values equal the world ones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/* False for null and for a destroyed object, as in Unity. */
		public static implicit operator bool (Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		/* The scripts only destroy GameObjects; it takes effect at the end of the frame. */
		public static void Destroy (Object obj)
		{
			Host.destroying.Add ((GameObject)obj);
		}

		/* Makes "<name>(Clone)" at the pose, with a fresh component of each of the original's types. */
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject (source.name + "(Clone)");
			clone.tag = source.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Component c in source.components)
				if (!(c is Transform))
					clone.Add ((Component)Activator.CreateInstance (c.GetType ()));
			return clone;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public bool activeSelf { get; private set; } = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			Add (transform);
			Host.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
			if (activeInHierarchy)
				Host.AwakeAll (this);
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default (T);
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			return (T)Add (new T ());
		}

		internal Component Add (Component component)
		{
			component.gameObject = this;
			components.Add (component);
			Host.components.Add (component);
			if (activeInHierarchy)
				Host.Awake (component);
			return component;
		}

		public static GameObject Find (string name)
		{
			return Host.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag)
		{
			return Host.objects.Find (o => o.tag == tag && o.activeInHierarchy);
		}

		/* Calls the method on each component that has it, as the host delivers clicks and physics
		events; as in Unity, an inactive object gets no message. */
		public void SendMessage (string methodName, object value = null)
		{
			if (activeInHierarchy)
				foreach (Component c in components.ToArray ())
					Host.Call (c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		/* A component's name is its GameObject's. */
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		/* The state a host shows for the component; types with state describe themselves. */
		public override string ToString ()
		{
			return "";
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
		/* Calls the method after that much scaled time. */
		public void Invoke (string methodName, float time)
		{
			Host.pending.Add (new Host.Pending { owner = this, method = methodName, wait = time });
		}

		/* Runs the routine to its first yield at once, then on as its yields allow. */
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Host.Step (new Host.Pending { owner = this, routine = routine });
			return new Coroutine ();
		}

		public void StopCoroutine (string methodName)
		{
			Host.pending.RemoveAll (p => p.owner == this && p.routine != null && p.routine.GetType ().Name.StartsWith ("<" + methodName + ">"));
		}
	}

	public class Coroutine
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value.x, value.y, value.z); } }
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void Rotate (Vector3 eulers, Space relativeTo)
		{
			Quaternion turn = Quaternion.Euler (eulers.x, eulers.y, eulers.z);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}

		public void LookAt (Transform target)
		{
			Vector3 f = (target.position - position).normalized;
			rotation = Quaternion.Euler (Mathf.Rad2Deg * (float)Math.Asin (-f.y), Mathf.Rad2Deg * (float)Math.Atan2 (f.x, f.z), 0);
		}

		public Vector3 TransformDirection (Vector3 direction)
		{
			return rotation * direction;
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}
}

namespace UnityEngine.SceneManagement
{
}
