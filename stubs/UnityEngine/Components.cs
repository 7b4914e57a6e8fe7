// Stand-in for the Unity engine (UnityEngine), not Unity itself: components whose work is done by
// Unity's renderer, audio or the device. Here each keeps the values the scripts set, and nothing more.
using System.Collections.Generic;

namespace UnityEngine
{
	// Keeps the name of the clip that plays.
	public class Animation : Behaviour
	{
		string playing;

		public bool isPlaying { get { return playing != null; } }

		public bool IsPlaying (string name)
		{
			return playing == name;
		}

		public void Play (string animation)
		{
			playing = animation;
		}

		public void CrossFade (string animation, float fadeLength = 0.3f)
		{
			playing = animation;
		}

		public void Stop (string name)
		{
			if (playing == name)
				playing = null;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip)
		{
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Material : Object
	{
	}

	public class MeshRenderer : Component
	{
		public Material material;
	}

	// Keeps the segments drawn, each as its two ends.
	public static class Gizmos
	{
		public static readonly List<Vector3[]> lines = new List<Vector3[]> ();

		public static void DrawLine (Vector3 from, Vector3 to)
		{
			lines.Add (new[] { from, to });
		}
	}

	public static class Handheld
	{
		public static void Vibrate ()
		{
		}
	}

	// No Java here: the calls made are kept, each as "class.method".
	public class AndroidJavaObject
	{
		public static readonly List<string> calls = new List<string> ();
		protected readonly string className;

		public AndroidJavaObject (string className)
		{
			this.className = className;
		}

		public void Call (string methodName)
		{
			calls.Add (className + "." + methodName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className)
		{
		}

		public T CallStatic<T> (string methodName)
		{
			calls.Add (className + "." + methodName);
			return (T)(object)new AndroidJavaObject (className);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
	}
}
