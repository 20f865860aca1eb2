// Stand-in for Unity's animation, audio, UI and navigation components, not the engine itself:
// they keep what they are given so that it can be read back, and NavMeshAgent moves its object
// straight toward its destination.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		readonly Dictionary<string, object> parameters = new Dictionary<string, object> ();

		public void SetBool (string name, bool value) { parameters [name] = value; }
		public void SetFloat (string name, float value) { parameters [name] = value; }
		public bool GetBool (string name) { object v; return parameters.TryGetValue (name, out v) && (bool)v; }
		public float GetFloat (string name) { object v; return parameters.TryGetValue (name, out v) ? (float)v : 0; }

		public override string ToString ()
		{
			return (runtimeAnimatorController ? runtimeAnimatorController.name : "no controller") + string.Concat (parameters.Select (p => ", " + p.Key + " " + p.Value));
		}
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;

		/// <summary>
		/// In Unity, isPlaying turns false when the clip ends, but in this stub it stays true once
		/// Play is called.
		/// </summary>
		public void Play () { isPlaying = true; }
		public override string ToString () { return isPlaying ? "playing" : ""; }
	}

	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public readonly List<AudioClip> played = new List<AudioClip> ();

		public void PlayOneShot (AudioClip clip) { played.Add (clip); }
		public override string ToString () { return "played " + string.Join (", ", played.Select (c => c ? c.name : "nothing")); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;

		public override string ToString () { return "\"" + text + "\""; }
	}

	public class Image : Behaviour
	{
		public Sprite sprite, overrideSprite;
	}

	public struct SpriteState
	{
		public Sprite pressedSprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public Image image;
		public SpriteState spriteState;

		public override string ToString () { return interactable ? "interactable" : "not interactable"; }
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public Vector3 destination;
		bool hasDestination;

		public bool SetDestination (Vector3 target)
		{
			destination = target;
			return hasDestination = true;
		}

		/// <summary>
		/// In this stub, the agent moves straight toward the destination at a constant speed, with
		/// no NavMesh, path or acceleration, unlike Unity's agent.
		/// </summary>
		void Update ()
		{
			if (hasDestination)
				transform.position = Vector3.MoveTowards (transform.position, destination, speed * Time.deltaTime);
		}

		public override string ToString () { return hasDestination ? "to " + destination : ""; }
	}
}
