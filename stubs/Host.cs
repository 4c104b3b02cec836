// The host's part of the Unity stand-in, in place of the engine's player loop and the device: it
// builds a screen's named objects, registers prefabs in Resources, feeds input and runs frames. The
// example start and the tests call it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// Debug.Log and print lines, the texts GUI drew in the last frame, the exceptions scripts
		/// threw (logged, as Unity does) and the last address Application.OpenURL opened.
		/// </summary>
		public static readonly List<string> log = new List<string> ();
		public static readonly List<string> drawn = new List<string> ();
		public static readonly List<Exception> exceptions = new List<Exception> ();
		public static string openedURL;

		static GameObject mouseTarget;
		static readonly Queue<Action> pluginAnswers = new Queue<Action> ();

		/// <summary>
		/// A native plug-in's answer, delivered at the start of the next frame.
		/// </summary>
		internal static void Post (Action answer) { pluginAnswers.Enqueue (answer); }

		/// <summary>
		/// An empty scene, saved data, input and time, on a screen of that size.
		/// </summary>
		public static void Reset (int width = 1280, int height = 800)
		{
			Scene.Clear (false);
			Resources.assets.Clear ();
			PlayerPrefs.DeleteAll ();
			Input.held = Input.down = Input.up = false;
			Input.mousePosition = Vector3.zero;
			Input.touchList = new Touch[0];
			Input.keys.Clear ();
			Input.axes.Clear ();
			Time.time = Time.deltaTime = 0;
			Time.frameCount = 0;
			Time.timeScale = 1;
			Screen.width = width;
			Screen.height = height;
			Screen.fullScreen = false;
			Screen.currentResolution = new Resolution { width = width, height = height, refreshRate = 60 };
			Application.loadedLevelName = "";
			Application.levelToLoad = null;
			GUI.matrix = Matrix4x4.identity;
			log.Clear ();
			drawn.Clear ();
			exceptions.Clear ();
			openedURL = null;
			mouseTarget = null;
			pluginAnswers.Clear ();
			GoogleIAB.reset ();
			MobileNativeDialog.reset ();
			AdNetwork.reset ();
		}

		/// <summary>
		/// The scene the host has built, as Application.loadedLevelName gives it.
		/// </summary>
		public static void Level (string name) { Application.loadedLevelName = name; }

		/// <summary>
		/// The device's full-screen resolution, as Screen.currentResolution gives it.
		/// </summary>
		public static void Display (int width, int height, int refreshRate)
		{
			Screen.currentResolution = new Resolution { width = width, height = height, refreshRate = refreshRate };
		}

		/// <summary>
		/// A GUITexture object at a viewport position, with a pixel inset of that size.
		/// </summary>
		public static GUITexture Texture (string name, float x, float y, float width, float height)
		{
			GUITexture t = new GameObject (name).AddComponent<GUITexture> ();
			t.transform.position = new Vector3 (x, y, 0);
			t.pixelInset = new Rect (0, 0, width, height);
			return t;
		}

		/// <summary>
		/// Registers an asset for Resources.Load. A GameObject leaves the scene and becomes a
		/// prefab: its scripts wake only in the copies Instantiate makes.
		/// </summary>
		public static T Asset<T> (string path, T asset) where T : Object
		{
			GameObject go = asset as GameObject;
			if (go)
				go.transform.Detach ();
			Resources.assets [path] = asset;
			return asset;
		}

		/// <summary>
		/// Moves the pointer; a held button drags.
		/// </summary>
		public static void Pointer (float x, float y) { Input.mousePosition = new Vector3 (x, y, 0); }

		public static void Press (float x, float y)
		{
			Pointer (x, y);
			Input.held = Input.down = true;
		}

		public static void Release ()
		{
			Input.held = false;
			Input.up = true;
		}

		/// <summary>
		/// A press at that point for one frame, then its release in the next.
		/// </summary>
		public static void Tap (float x, float y)
		{
			Press (x, y);
			Frame ();
			Release ();
			Frame ();
		}

		/// <summary>
		/// A tap in the middle of a GUITexture as it stands on screen now.
		/// </summary>
		public static void Tap (GUITexture button)
		{
			Vector2 p = button.GetScreenRect ().center;
			Tap (p.x, p.y);
		}

		public static void Key (KeyCode key, bool held)
		{
			if (held)
				Input.keys.Add (key);
			else
				Input.keys.Remove (key);
		}

		public static void Axis (string name, float value) { Input.axes [name] = value; }

		public static void Touches (params Touch[] touches) { Input.touchList = touches; }

		public static void Run (float seconds, float deltaTime = 0.02f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += deltaTime)
				Frame (deltaTime);
		}

		/// <summary>
		/// One frame: the plug-ins' answers, Start for new behaviours, the mouse messages, FixedUpdate (not while time
		/// stands still), Update, due coroutines and invokes, OnGUI; then a level load that was
		/// asked for clears the scene.
		/// </summary>
		public static void Frame (float deltaTime = 0.02f)
		{
			Time.frameCount++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			for (int n = pluginAnswers.Count; n > 0; n--)
				Scene.Guard (pluginAnswers.Dequeue ());
			List<MonoBehaviour> all = Scene.Behaviours ();
			foreach (MonoBehaviour b in all)
				if (!b.started && b.enabled && Live (b)) {
					b.started = true;
					Scene.Call (b, "Start", null, false);
				}
			SendMouseMessages ();
			if (Time.timeScale > 0)
				Each (all, "FixedUpdate");
			Each (all, "Update");
			foreach (MonoBehaviour b in all)
				if (Live (b))
					b.RunDue ();
			drawn.Clear ();
			Event.current = new Event ();
			foreach (MonoBehaviour b in all)
				if (b.started && b.enabled && Live (b)) {
					GUI.matrix = Matrix4x4.identity;
					Scene.Call (b, "OnGUI", null, false);
				}
			Event.current = null;
			Input.down = Input.up = false;
			if (Application.levelToLoad != null) {
				Scene.Clear (true);
				Application.loadedLevelName = Application.levelToLoad;
				Application.levelToLoad = null;
			}
		}

		static bool Live (MonoBehaviour b) { return b && b.gameObject.activeInHierarchy; }

		static void Each (List<MonoBehaviour> all, string message)
		{
			foreach (MonoBehaviour b in all)
				if (b.started && b.enabled && Live (b))
					Scene.Call (b, message, null, false);
		}

		/// <summary>
		/// OnMouseDown, OnMouseDrag and OnMouseUp go to the object whose collider is under the
		/// pointer, seen from the main camera.
		/// </summary>
		static void SendMouseMessages ()
		{
			if (Input.down && Camera.main) {
				RaycastHit hit;
				mouseTarget = Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit) ? hit.collider.gameObject : null;
				if (mouseTarget)
					mouseTarget.SendMessage ("OnMouseDown");
			}
			if (Input.held && mouseTarget)
				mouseTarget.SendMessage ("OnMouseDrag");
			if (Input.up && mouseTarget) {
				mouseTarget.SendMessage ("OnMouseUp");
				mouseTarget = null;
			}
		}
	}
}
