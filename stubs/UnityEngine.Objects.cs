// Stand-in for the Unity engine (UnityEngine, 4.x API): one scene of named GameObjects with their
// components, transforms, messages, coroutines and invokes. No physics and no rendering: the host
// (stubs/Host.cs) builds the objects and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Keeps every object as a tree under Scene.roots and marks destroyed objects with a flag, so
	/// Unity-style null checks and the bool conversion see them as gone. Engine messages such as
	/// Awake and OnDestroy are looked up by name through reflection, cached per type and argument
	/// type, and run under Guard, so a script that throws is logged and the frame goes on.
	/// </summary>
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }

		/// <summary>
		/// As in Unity, a destroyed object compares equal to null.
		/// </summary>
		public static bool operator == (Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }
		/// <summary>
		/// Gives the bare name, whereas Unity's ToString appends the type in parentheses.
		/// </summary>
		public override string ToString () { return name; }

		/// <summary>
		/// Takes effect at once, so the object is already null on the next line; Unity defers
		/// destruction to the end of the frame and sends OnDisable before OnDestroy.
		/// </summary>
		public static void Destroy (Object obj)
		{
			GameObject go = obj as GameObject;
			if (go) {
				go.transform.Detach ();
				go.MarkDestroyed (true);
			} else if (obj is Component) {
				if (obj is MonoBehaviour && obj)
					Scene.Call ((MonoBehaviour)obj, "OnDestroy", null, false);
				((Component)obj).gameObject.components.Remove ((Component)obj);
				obj.destroyed = true;
			} else if (obj) {
				obj.destroyed = true;
			}
		}

		/// <summary>
		/// Destroys obj once t seconds of game time have passed, checked at each frame's start.
		/// </summary>
		public static void Destroy (Object obj, float t)
		{
			float due = Time.time + t;
			Action later = null;
			later = () => { if (Time.time >= due) Destroy (obj); else Host.Post (later); };
			Host.Post (later);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go)
				go.transform.root.gameObject.persistent = true;
		}

		/// <summary>
		/// The copies are shallow copies of every field, private and non-serialized ones included;
		/// Unity copies only serialized fields, so other fields start at their defaults in its
		/// clones.
		/// </summary>
		public static Object Instantiate (Object original)
		{
			GameObject go = original is Component ? ((Component)original).gameObject : original as GameObject;
			if (!go)
				throw new ArgumentException ("The Object you want to instantiate is null.");
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = go.CloneTree (map);
			copy.name = go.name + "(Clone)";
			foreach (Object clone in map.Values)
				if (clone is Component)
					RemapFields (clone, map);
			copy.transform.parent = null;
			return map [original];
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate (original);
			Transform t = copy is Component ? ((Component)copy).transform : ((GameObject)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// References to objects inside the copied hierarchy point at their copies, as in Unity.
		/// </summary>
		static void RemapFields (Object clone, Dictionary<Object, Object> map)
		{
			for (Type t = clone.GetType (); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = f.GetValue (clone);
					Object target = value as Object;
					if (!ReferenceEquals (target, null) && map.ContainsKey (target))
						f.SetValue (clone, map [target]);
					Object[] list = value as Object[];
					if (list != null) {
						list = (Object[])list.Clone ();
						for (int i = 0; i < list.Length; i++)
							if (!ReferenceEquals (list [i], null) && map.ContainsKey (list [i]))
								list [i] = map [list [i]];
						f.SetValue (clone, list);
					}
				}
		}

		internal Object ShallowCopy () { return (Object)MemberwiseClone (); }

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject go in Scene.AllObjects ())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType (c))
							return c;
			return null;
		}

		public static T FindObjectOfType<T> () where T : Object { return FindObjectOfType (typeof(T)) as T; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool persistent;
		bool active = true;
		/// <summary>
		/// Any string is accepted here, whereas Unity throws when the tag is not defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name) : this (name, true) { }

		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			if (inScene)
				Scene.roots.Add (this);
		}

		void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		/// <summary>
		/// Active itself, under active parents, and in the scene (a prefab held by Resources is
		/// not).
		/// </summary>
		public bool activeInHierarchy {
			get {
				Transform t = transform;
				for (; t.parent != null; t = t.parent)
					if (!t.gameObject.active)
						return false;
				return t.gameObject.active && !destroyed && Scene.roots.Contains (t.gameObject);
			}
		}

		/// <summary>
		/// Only Awake follows; OnEnable and OnDisable, which Unity sends on activation, never run
		/// in this stub.
		/// </summary>
		public void SetActive (bool value)
		{
			active = value;
			Scene.Awaken (this);
		}

		/// <summary>
		/// Awake runs at once when the object is active in the scene, else when it first becomes so.
		/// </summary>
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			Attach (c);
			Scene.Awaken (this);
			return c;
		}

		public Component GetComponent (Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType (c))
					return c;
			return null;
		}

		public T GetComponent<T> () { return (T)(object)GetComponent (typeof(T)); }

		public T[] GetComponentsInChildren<T> ()
		{
			List<T> found = new List<T> ();
			CollectChildren (found);
			return found.ToArray ();
		}

		void CollectChildren<T> (List<T> found)
		{
			if (!active)
				return;
			foreach (Component c in components)
				if (c is T)
					found.Add ((T)(object)c);
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.CollectChildren (found);
		}

		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }

		/// <summary>
		/// A message that no script handles is silently dropped; Unity's default, RequireReceiver,
		/// logs an error.
		/// </summary>
		public void SendMessage (string methodName) { Send (methodName, null, false); }

		public void SendMessage (string methodName, object value) { Send (methodName, value, true); }

		void Send (string methodName, object value, bool hasValue)
		{
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour && c)
					Scene.Call ((MonoBehaviour)c, methodName, value, hasValue);
		}

		/// <summary>
		/// The active object of that name, or null.
		/// </summary>
		public static GameObject Find (string name)
		{
			// Compares the whole name only; Unity's Find also accepts a path with slashes to reach
			// a child.
			foreach (GameObject go in Scene.AllObjects ())
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		/// <summary>
		/// Sends OnDestroy first when told to: on Destroy and a level load, not on the host's reset.
		/// </summary>
		internal void MarkDestroyed (bool sendOnDestroy)
		{
			if (sendOnDestroy)
				Send ("OnDestroy", null, false);
			destroyed = true;
			foreach (Component c in components)
				c.destroyed = true;
			foreach (Transform child in transform.children)
				child.gameObject.MarkDestroyed (sendOnDestroy);
		}

		internal GameObject CloneTree (Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject (name, false);
			copy.tag = tag;
			copy.active = active;
			map [this] = copy;
			map [transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components) {
				if (c is Transform)
					continue;
				Component cc = (Component)c.ShallowCopy ();
				if (cc is MonoBehaviour)
					((MonoBehaviour)cc).ResetRuntime ();
				copy.Attach (cc);
				map [c] = cc;
			}
			foreach (Transform child in transform.children) {
				Transform ct = child.gameObject.CloneTree (map).transform;
				ct.parentTransform = copy.transform;
				copy.transform.children.Add (ct);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Camera camera { get { return gameObject.camera; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public Collider collider { get { return gameObject.collider; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T> (); }
		public void SendMessage (string methodName) { gameObject.SendMessage (methodName); }
		public void SendMessage (string methodName, object value) { gameObject.SendMessage (methodName, value); }
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; }
		public Vector3 localScale { get; set; }

		public Transform ()
		{
			localRotation = Quaternion.identity;
			localScale = Vector3.one;
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformDirection (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public int GetChildCount () { return children.Count; }
		public Transform GetChild (int index) { return children [index]; }

		/// <summary>
		/// Setting the parent keeps the world position and rotation, as in Unity.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				Detach ();
				parentTransform = value;
				if (value == null)
					Scene.roots.Add (gameObject);
				else
					value.children.Add (this);
				position = p;
				rotation = r;
				Scene.Awaken (gameObject);
			}
		}

		internal void Detach ()
		{
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			else
				Scene.roots.Remove (gameObject);
		}

		public void Rotate (Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler (eulerAngles); }
		public void Rotate (float x, float y, float z) { Rotate (new Vector3 (x, y, z)); }
		public void LookAt (Transform target) { LookAt (target.position); }
		public void LookAt (Vector3 worldPosition) { rotation = Quaternion.LookRotation (worldPosition - position, Vector3.up); }

		/// <summary>
		/// Scale is left out: the scripts place their objects by position and rotation only.
		/// </summary>
		public Vector3 TransformPoint (Vector3 p) { return position + rotation * p; }
		public Vector3 InverseTransformDirection (Vector3 d) { return Quaternion.Inverse (rotation) * d; }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it sends no OnEnable or OnDisable, unlike Unity's property.
		/// </summary>
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal float dueTime;
		internal int dueFrame;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		List<Coroutine> routines = new List<Coroutine> ();
		List<KeyValuePair<string, float[]>> invokes = new List<KeyValuePair<string, float[]>> ();

		internal void ResetRuntime ()
		{
			awoken = started = false;
			routines = new List<Coroutine> ();
			invokes = new List<KeyValuePair<string, float[]>> ();
		}

		public static void print (object message) { Debug.Log (message); }

		public void Invoke (string methodName, float time) { InvokeRepeating (methodName, time, -1); }

		/// <summary>
		/// A rate below zero calls once. Times are in scaled time, so timeScale 0 holds them.
		/// </summary>
		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			invokes.Add (new KeyValuePair<string, float[]> (methodName, new float[] { Time.time + time, repeatRate }));
		}

		public void CancelInvoke () { invokes.Clear (); }
		public void CancelInvoke (string methodName) { invokes.RemoveAll (i => i.Key == methodName); }

		/// <summary>
		/// Runs to the first yield at once, as in Unity; the rest runs in later frames.
		/// </summary>
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine };
			if (Step (c))
				routines.Add (c);
			return c;
		}

		public Coroutine StartCoroutine (string methodName)
		{
			MethodInfo m = Scene.Method (GetType (), methodName, null, false);
			return StartCoroutine ((IEnumerator)m.Invoke (this, null));
		}

		bool Step (Coroutine c)
		{
			if (!c.routine.MoveNext ())
				return false;
			object wait = c.routine.Current;
			c.dueFrame = Time.frameCount + 1;
			// Any other yielded value waits one frame; Unity makes a yielded Coroutine wait until
			// that coroutine finishes.
			c.dueTime = wait is WaitForSeconds ? Time.time + ((WaitForSeconds)wait).seconds : 0;
			return true;
		}

		internal void RunDue ()
		{
			foreach (Coroutine c in routines.ToArray ())
				if (this && Time.frameCount >= c.dueFrame && Time.time >= c.dueTime && !Scene.Guard (() => Step (c)))
					routines.Remove (c);
			foreach (KeyValuePair<string, float[]> i in invokes.ToArray ())
				while (this && invokes.Contains (i) && Time.time >= i.Value [0]) {
					if (i.Value [1] < 0)
						invokes.Remove (i);
					else
						i.Value [0] += Math.Max (i.Value [1], 1e-4f);
					Scene.Call (this, i.Key, null, false);
				}
		}
	}

	/// <summary>
	/// The loaded scene: its root objects, and the calls the engine makes on behaviours by name.
	/// </summary>
	internal static class Scene
	{
		internal static readonly List<GameObject> roots = new List<GameObject> ();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		internal static IEnumerable<GameObject> AllObjects ()
		{
			Stack<Transform> open = new Stack<Transform> ();
			for (int i = roots.Count - 1; i >= 0; i--)
				open.Push (roots [i].transform);
			while (open.Count > 0) {
				Transform t = open.Pop ();
				yield return t.gameObject;
				for (int i = t.children.Count - 1; i >= 0; i--)
					open.Push (t.children [i]);
			}
		}

		internal static List<MonoBehaviour> Behaviours ()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour> ();
			foreach (GameObject go in new List<GameObject> (AllObjects ()))
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour)
							found.Add ((MonoBehaviour)c);
			return found;
		}

		internal static void Awaken (GameObject go)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray ()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b && !b.awoken) {
					b.awoken = true;
					Call (b, "Awake", null, false);
				}
			}
			foreach (Transform child in go.transform.children.ToArray ())
				Awaken (child.gameObject);
		}

		/// <summary>
		/// The method of that name on the type or its bases: one taking the value when a value is
		/// sent, else one with no parameters.
		/// </summary>
		internal static MethodInfo Method (Type type, string name, object value, bool hasValue)
		{
			string key = type.FullName + "." + name + (hasValue ? ":" + (value == null ? "null" : value.GetType ().FullName) : "");
			MethodInfo found;
			if (methods.TryGetValue (key, out found))
				return found;
			MethodInfo noArgs = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name != name)
						continue;
					ParameterInfo[] ps = m.GetParameters ();
					if (ps.Length == 0 && noArgs == null)
						noArgs = m;
					else if (hasValue && ps.Length == 1 && (value == null ? !ps [0].ParameterType.IsValueType : ps [0].ParameterType.IsInstanceOfType (value)))
						found = m;
				}
			found = found ?? noArgs;
			methods [key] = found;
			return found;
		}

		internal static void Call (MonoBehaviour b, string name, object value, bool hasValue)
		{
			MethodInfo m = Method (b.GetType (), name, value, hasValue);
			if (m != null)
				Guard (() => m.Invoke (b, m.GetParameters ().Length == 1 ? new object[] { value } : null));
		}

		/// <summary>
		/// As in Unity, an exception in one script is logged and the frame goes on; the host can read
		/// it in Host.exceptions.
		/// </summary>
		internal static bool Guard (Func<bool> action)
		{
			try {
				return action ();
			} catch (Exception e) {
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				Host.exceptions.Add (inner);
				Debug.Log (inner.ToString ());
				return false;
			}
		}

		internal static void Guard (Action action) { Guard (() => { action (); return true; }); }

		/// <summary>
		/// A level load (keepPersistent) keeps the persistent objects and sends OnDestroy to the rest;
		/// the host's reset does neither.
		/// </summary>
		internal static void Clear (bool keepPersistent)
		{
			foreach (GameObject go in roots.ToArray ())
				if (!(keepPersistent && go.persistent)) {
					roots.Remove (go);
					go.MarkDestroyed (keepPersistent);
				}
		}
	}
}
