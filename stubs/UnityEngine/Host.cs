// Stand-in for the part of the Unity engine that loads scenes and runs frames, and the host's
// side of it (the example and the tests): register a scene builder, load a scene, run a frame,
// set the touches and the mouse. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float wait;
		}

		/* The current scene's objects and components, in creation order. */
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Component> components = new List<Component> ();
		internal static readonly List<Pending> pending = new List<Pending> ();
		internal static readonly List<GameObject> destroying = new List<GameObject> ();
		internal static string levelToLoad;
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();

		public static void Register (string level, Action build)
		{
			builders [level] = build;
		}

		/* The old objects go, and the level's builder, if any, makes the new ones. */
		public static void Load (string level)
		{
			foreach (GameObject o in objects.ToArray ())
				Remove (o);
			pending.Clear ();
			destroying.Clear ();
			Application.loadedLevelName = level;
			Action build;
			if (builders.TryGetValue (level, out build))
				build ();
		}

		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			foreach (Component c in components.ToArray ())
				if (Live (c) && !((Behaviour)c).started) {
					((Behaviour)c).started = true;
					Call (c, "Start");
				}
			Each ("Update");
			foreach (Pending p in pending.ToArray ()) {
				if (!pending.Contains (p))
					continue;
				p.wait -= Time.deltaTime;
				if (p.wait > 0)
					continue;
				pending.Remove (p);
				if (p.routine == null)
					Call (p.owner, p.method);
				else
					Step (p);
			}
			Each ("LateUpdate");
			foreach (GameObject o in destroying.ToArray ())
				Remove (o);
			destroying.Clear ();
			Input.touches.RemoveAll (t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < Input.touches.Count; i++)
				Input.touches [i] = new Touch { fingerId = Input.touches [i].fingerId, position = Input.touches [i].position, phase = TouchPhase.Stationary };
			Input.mouseDown = false;
			if (levelToLoad != null) {
				string level = levelToLoad;
				levelToLoad = null;
				Load (level);
			}
		}

		/* A touch that began or moved; deltaPosition adds up the moves since the last frame. */
		public static void SetTouch (int fingerId, float x, float y, TouchPhase phase)
		{
			Vector2 position = new Vector2 (x, y);
			int i = Input.touches.FindIndex (t => t.fingerId == fingerId);
			Touch touch = i < 0 ? new Touch { fingerId = fingerId, position = position } : Input.touches [i];
			touch.deltaPosition = touch.deltaPosition + (position - touch.position);
			touch.position = position;
			touch.phase = phase;
			if (i < 0)
				Input.touches.Add (touch);
			else
				Input.touches [i] = touch;
			Input.mousePosition = position;
		}

		public static void SetMouse (float x, float y, bool held)
		{
			Input.mousePosition = new Vector3 (x, y, 0);
			Input.mouseDown = held && !Input.mouseHeld;
			Input.mouseHeld = held;
		}

		static bool Live (Component c)
		{
			Behaviour b = c as Behaviour;
			return b != null && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
		}

		static void Each (string method)
		{
			foreach (Component c in components.ToArray ())
				if (Live (c) && ((Behaviour)c).started)
					Call (c, method);
		}

		internal static void Awake (Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null && !b.awoken) {
				b.awoken = true;
				Call (c, "Awake");
			}
		}

		internal static void AwakeAll (GameObject o)
		{
			foreach (Component c in o.components.ToArray ())
				Awake (c);
			foreach (Transform child in o.transform.children.ToArray ())
				if (child.gameObject.activeSelf)
					AwakeAll (child.gameObject);
		}

		/* As in Unity, a script's exception is logged and the frame goes on. */
		internal static void Call (Component c, string method, object value = null)
		{
			MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try {
				m.Invoke (c, m.GetParameters ().Length == 0 ? null : new [] { value });
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException);
			}
		}

		/* Runs a coroutine to its next yield: WaitForSeconds waits scaled time, anything else a frame. */
		internal static void Step (Pending p)
		{
			try {
				if (!p.routine.MoveNext ())
					return;
			} catch (Exception e) {
				Console.WriteLine (e);
				return;
			}
			WaitForSeconds w = p.routine.Current as WaitForSeconds;
			p.wait = w == null ? 0 : w.seconds;
			pending.Add (p);
		}

		static void Remove (GameObject o)
		{
			foreach (Transform child in o.transform.children.ToArray ())
				Remove (child.gameObject);
			o.transform.parent = null;
			o.destroyed = true;
			foreach (Component c in o.components)
				c.destroyed = true;
			objects.Remove (o);
			pending.RemoveAll (p => p.owner.gameObject == o);
			components.RemoveAll (c => c.gameObject == o);
		}
	}
}
