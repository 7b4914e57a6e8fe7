// Stand-in for the Unity engine (UnityEngine), not Unity itself: objects, components and behaviours,
// with only the members that the scripts in src/ call, so that they run on a plain .NET host.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// As in Unity, a destroyed object tests false.
		public static implicit operator bool (Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// With no delay the object is destroyed at once, so it tests false and leaves the scene
		/// before the next line runs; Unity waits until the current frame's update loop is over.
		/// </summary>
		public static void Destroy (Object obj, float t = 0)
		{
			if (t > 0)
				Application.delayed.Add (new KeyValuePair<double, Object> (Time.now + t, obj));
			else if (obj)
				obj.DestroyNow ();
		}

		internal virtual void DestroyNow ()
		{
			destroyed = true;
		}

		/// <summary>
		/// Only a GameObject can be copied here, and passing a component throws an invalid cast.
		/// Unity instead clones that component's object and returns the copied component.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy ();
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject g in GameObject.scene)
				foreach (Component c in g.components)
					if (type.IsInstanceOfType (c) && g.activeInHierarchy)
						return c;
			return null;
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default (T);
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T ();
			Attach (c);
			return c;
		}

		internal void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
		}

		internal GameObject Copy ()
		{
			GameObject copy = new GameObject (name);
			copy.tag = tag;
			copy.active = active;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
				if (!(c is Transform))
					copy.Attach (c.Copy ());
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.Copy ().transform.SetParent (copy.transform, false);
			return copy;
		}

		internal override void DestroyNow ()
		{
			base.DestroyNow ();
			scene.Remove (this);
			foreach (Component c in components)
				c.destroyed = true;
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.DestroyNow ();
			transform.SetParent (null, false);
		}

		// A name, or a path of names such as "controllers/pause"; active objects only.
		public static GameObject Find (string name)
		{
			string[] path = name.Split ('/');
			foreach (GameObject g in scene) {
				Transform t = g.transform;
				int i = path.Length - 1;
				while (i >= 0 && t != null && t.name == path [i]) {
					t = t.parent;
					i--;
				}
				if (i < 0 && g.activeInHierarchy)
					return g;
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined finds nothing here and gives null, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag (string tag)
		{
			GameObject[] found = FindGameObjectsWithTag (tag);
			return found.Length > 0 ? found [0] : null;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindWithTag (tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return scene.FindAll (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}

		// The host's way in for the messages the engine delivers, such as OnCollisionEnter.
		public void SendMessage (string methodName, object value = null)
		{
			if (!Receive (methodName, value))
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards (string methodName, object value = null)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
				received |= t.gameObject.Receive (methodName, value);
			if (!received)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		bool Receive (string methodName, object value)
		{
			bool received = false;
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour && ((MonoBehaviour)c).Call (methodName, value))
					received = true;
			return received;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponents<T> ()
		{
			return gameObject.components.FindAll (c => c is T).ConvertAll (c => (T)(object)c).ToArray ();
		}

		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.GetComponent<T> () != null)
					return t.GetComponent<T> ();
			return default (T);
		}

		// This object first, then its children, depth first.
		public T[] GetComponentsInChildren<T> ()
		{
			List<T> found = new List<T> (GetComponents<T> ());
			foreach (Transform child in transform.children)
				found.AddRange (child.GetComponentsInChildren<T> ());
			return found.ToArray ();
		}

		internal virtual Component Copy ()
		{
			// This is a shallow copy: fields that refer to objects inside the copied hierarchy
			// still point at the originals, where Unity's Instantiate points them at the clones.
			Component c = (Component)MemberwiseClone ();
			c.destroyed = false;
			return c;
		}

		internal override void DestroyNow ()
		{
			base.DestroyNow ();
			gameObject.components.Remove (this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo> ();
		internal bool awoken, started;

		public static void print (object message)
		{
			Debug.Log (message);
		}

		// Runs the named coroutine at once to its first yield; the frame loop resumes it.
		public void StartCoroutine (string methodName, object value = null)
		{
			MethodInfo m = Find (methodName);
			if (m == null || m.ReturnType != typeof (System.Collections.IEnumerator)) {
				Debug.LogError ("Coroutine '" + methodName + "' couldn't be started!");
				return;
			}
			Routine r = new Routine { owner = this, name = methodName };
			r.body = (System.Collections.IEnumerator)m.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { value });
			Application.routines.Add (r);
			r.Step ();
		}

		public void StopCoroutine (string methodName)
		{
			foreach (Routine r in Application.routines)
				if (r.owner == this && r.name == methodName)
					r.stopped = true;
		}

		public void StopAllCoroutines ()
		{
			foreach (Routine r in Application.routines)
				if (r.owner == this)
					r.stopped = true;
		}

		// Calls a message by name, private ones too, as Unity does; false when this script has none.
		internal bool Call (string methodName, object value = null)
		{
			MethodInfo m = Find (methodName);
			if (m == null)
				return false;
			try {
				m.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
			}
			return true;
		}

		MethodInfo Find (string methodName)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string> (GetType (), methodName);
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				for (Type t = GetType (); m == null && t != typeof (MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == methodName && candidate.GetParameters ().Length <= 1)
							m = candidate;
				methods [key] = m;
			}
			return m;
		}

		internal override Component Copy ()
		{
			MonoBehaviour b = (MonoBehaviour)base.Copy ();
			b.awoken = b.started = false;
			return b;
		}
	}

	class Routine
	{
		public MonoBehaviour owner;
		public string name;
		public System.Collections.IEnumerator body;
		public bool stopped;
		double resumeAt;
		int lastFrame;

		public bool Due {
			get { return lastFrame < Application.frameCount && Time.now >= resumeAt; }
		}

		// WaitForSeconds counts scaled time; any other yield waits for the next frame.
		public void Step ()
		{
			lastFrame = Application.frameCount;
			try {
				if (!body.MoveNext ()) {
					stopped = true;
					return;
				}
			} catch (Exception e) {
				Debug.LogError (e);
				stopped = true;
				return;
			}
			WaitForSeconds wait = body.Current as WaitForSeconds;
			resumeAt = Time.now + (wait == null ? 0 : wait.seconds);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
