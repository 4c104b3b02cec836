// Stand-in for the Unity engine (UnityEngine, 4.x API): time, input, screen, scene loading, saved
// data, resources, logging, immediate-mode GUI and WWW. The host (stubs/Host.cs) sets what a
// device would: screen size, input and frames.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }

		/// <summary>
		/// Scales time, deltaTime, WaitForSeconds and Invoke; 0 stops them and FixedUpdate.
		/// </summary>
		public static float timeScale = 1;
	}

	public enum KeyCode { None, Space, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static bool held, down, up;
		internal static Touch[] touchList = new Touch[0];
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static Vector3 mousePosition { get; internal set; }
		public static bool multiTouchEnabled;

		public static bool GetMouseButton (int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && up; }
		public static bool GetKey (KeyCode key) { return keys.Contains (key); }

		public static float GetAxis (string axisName)
		{
			float value;
			return axes.TryGetValue (axisName, out value) ? value : 0;
		}

		public static Touch[] touches { get { return (Touch[])touchList.Clone (); } }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch GetTouch (int index) { return touchList [index]; }
	}

	public struct Resolution
	{
		public int width, height, refreshRate;
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
		public static bool fullScreen { get; set; }
		public static Resolution currentResolution { get; internal set; }

		public static void SetResolution (int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}

		public static void SetResolution (int width, int height, bool fullscreen) { SetResolution (width, height, fullscreen, 0); }
	}

	public static class Application
	{
		internal static string levelToLoad;

		public static string loadedLevelName { get; internal set; }
		public static bool isEditor { get { return false; } }

		/// <summary>
		/// Takes effect at the end of the frame: the scene is cleared, but for the objects kept with
		/// DontDestroyOnLoad.
		/// </summary>
		public static void LoadLevel (string name) { levelToLoad = name; }

		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL " + url);
			Host.openedURL = url;
		}

		public static float GetStreamProgressForLevel (string levelName) { return 1; }
	}

	/// <summary>
	/// Saved data, kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue) { return values.ContainsKey (key) && values [key] is int ? (int)values [key] : defaultValue; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static string GetString (string key) { return GetString (key, ""); }
		public static string GetString (string key, string defaultValue) { return values.ContainsKey (key) && values [key] is string ? (string)values [key] : defaultValue; }
		public static void SetString (string key, string value) { values [key] = value; }
		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static void DeleteAll () { values.Clear (); }
	}

	/// <summary>
	/// Gives what the host registered under a path (Host.Asset), else null.
	/// </summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		public static Object Load (string path)
		{
			Object asset;
			return assets.TryGetValue (path, out asset) ? asset : null;
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Host.log.Add (message == null ? "Null" : message.ToString ()); }
		public static void LogError (object message) { Log (message); }
	}

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public class RectOffset
	{
		public int left, right, top, bottom;

		public RectOffset (int left, int right, int top, int bottom)
		{
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
		}
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public FontStyle fontStyle;
		public Font font;
		public GUIStyleState normal = new GUIStyleState ();
		public RectOffset padding = new RectOffset (0, 0, 0, 0);

		public static GUIStyle none { get { return new GUIStyle (); } }
	}

	public class Event
	{
		/// <summary>
		/// Set while OnGUI runs.
		/// </summary>
		public static Event current { get; internal set; }
	}

	/// <summary>
	/// Immediate-mode GUI: nothing is drawn, but each label's and button's text and each texture's
	/// name are kept for the host (Host.drawn), and a button is true on the frame of a click inside its rect, as drawn
	/// under GUI.matrix.
	/// </summary>
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void Label (Rect position, string text) { Label (position, text, null); }
		public static void Label (Rect position, string text, GUIStyle style) { Host.drawn.Add (text); }
		public static bool Button (Rect position, string text) { return Button (position, text, null); }
		public static bool Button (Rect position, Texture image, GUIStyle style) { return Button (position, (string)null, style); }

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			if (text != null)
				Host.drawn.Add (text);
			if (!Input.GetMouseButtonDown (0))
				return false;
			Vector3 click = new Vector3 (Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0);
			return position.Contains (matrix.inverse.MultiplyPoint (click));
		}

		public static void DrawTexture (Rect position, Texture image) { Host.drawn.Add (image == null ? "" : image.name); }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint)
		{
			Vector3 pivot = pivotPoint;
			GUI.matrix = Matrix4x4.TRS (pivot, Quaternion.Euler (0, 0, angle), Vector3.one) * Matrix4x4.TRS (-pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}

	/// <summary>
	/// Reads a file:// address at once; any other address, or a file it can't read, gives error.
	/// </summary>
	public class WWW
	{
		public string error { get; private set; }
		public byte[] bytes { get; private set; }
		public Texture2D texture { get; private set; }
		public bool isDone { get { return true; } }

		public WWW (string url)
		{
			try {
				if (!url.StartsWith ("file://"))
					throw new IOException ("no network here");
				bytes = File.ReadAllBytes (new Uri (url).LocalPath);
				texture = new Texture2D { name = Path.GetFileNameWithoutExtension (url) };
			} catch (Exception e) {
				error = e.Message;
			}
		}
	}
}
