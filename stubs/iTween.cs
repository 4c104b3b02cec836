// Stand-in for the iTween animation library: MoveTo, ScaleTo, FadeTo and FadeFrom tween a
// GameObject linearly over scaled time, after an optional delay, then send "onComplete".
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	// Accepted for the callers' sake; every tween here runs linearly.
	public enum EaseType { linear, easeInCubic, easeOutQuint, easeOutElastic }

	// Tweens still running, so a new tween of the same kind on an object can replace the old one.
	static List<iTween> running = new List<iTween> ();

	string kind;			// "move", "scale" or "fade"
	Hashtable args;
	float launchTime, delay, duration;
	bool started, done;
	float?[] goal = new float?[3];	// move/scale: target x, y, z; null leaves that component alone
	Vector3 from;
	float? goalAlpha;
	float fromAlpha;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		// Keys pair with the values after them, and an odd trailing argument is dropped. iTween's
		// own Hash instead logs an error and returns null for an odd count.
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) { LaunchVector (target, args, "move"); }

	public static void ScaleTo (GameObject target, Hashtable args) { LaunchVector (target, args, "scale"); }

	public static void FadeTo (GameObject target, Hashtable args)
	{
		iTween tween = Launch (target, args, "fade");
		if (args.ContainsKey ("alpha"))
			tween.goalAlpha = Number (args, "alpha", 0);
	}

	public static void FadeFrom (GameObject target, Hashtable args)
	{
		iTween tween = Launch (target, args, "fade");
		if (!tween.HasAlpha ())
			return;
		tween.goalAlpha = tween.GetAlpha ();
		string key = args.ContainsKey ("alpha") ? "alpha" : "a";
		if (args.ContainsKey (key))
			tween.SetAlpha (Number (args, key, 0));
	}

	static void LaunchVector (GameObject target, Hashtable args, string kind)
	{
		iTween tween = Launch (target, args, kind);
		string[] keys = { "x", "y", "z" };
		for (int i = 0; i < 3; i++)
			if (args.ContainsKey (keys [i]))
				tween.goal [i] = Number (args, keys [i], 0);
	}

	static iTween Launch (GameObject target, Hashtable args, string kind)
	{
		for (int i = running.Count - 1; i >= 0; i--) {
			iTween old = running [i];
			if (old == null || old.done) {
				running.RemoveAt (i);
			} else if (old.gameObject == target && old.kind == kind) {
				old.done = true;
				running.RemoveAt (i);
				Destroy (old);
			}
		}
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
		tween.launchTime = Time.time;
		tween.delay = Number (args, "delay", 0);
		tween.duration = Number (args, "time", 1);
		running.Add (tween);
		return tween;
	}

	static float Number (Hashtable args, string key, float fallback)
	{
		return args.ContainsKey (key) ? System.Convert.ToSingle (args [key]) : fallback;
	}

	void Update ()
	{
		if (done)
			return;
		float begin = launchTime + delay;
		if (Time.time < begin)
			return;
		if (!started) {
			started = true;
			if (kind == "fade")
				fromAlpha = GetAlpha ();
			else
				from = GetVector ();
		}
		float t = duration > 0 ? (Time.time - begin) / duration : 1f;
		if (t > 1f)
			t = 1f;
		Apply (t);
		if (t >= 1f)
			Finish ();
	}

	void Apply (float t)
	{
		if (kind == "fade") {
			if (goalAlpha.HasValue)
				SetAlpha (Mathf.Lerp (fromAlpha, goalAlpha.Value, t));
			return;
		}
		Vector3 v = GetVector ();
		if (goal [0].HasValue)
			v.x = Mathf.Lerp (from.x, goal [0].Value, t);
		if (goal [1].HasValue)
			v.y = Mathf.Lerp (from.y, goal [1].Value, t);
		if (goal [2].HasValue)
			v.z = Mathf.Lerp (from.z, goal [2].Value, t);
		if (kind == "scale")
			transform.localScale = v;
		else
			transform.position = v;
	}

	void Finish ()
	{
		done = true;
		running.Remove (this);
		string method = args ["onComplete"] as string;
		if (!string.IsNullOrEmpty (method)) {
			GameObject receiver = args ["onCompleteTarget"] as GameObject;
			if (receiver == null)
				receiver = gameObject;
			receiver.SendMessage (method);
		}
		Destroy (this);
	}

	Vector3 GetVector ()
	{
		return kind == "scale" ? transform.localScale : transform.position;
	}

	bool HasAlpha ()
	{
		return gameObject.guiTexture != null || gameObject.renderer != null;
	}

	float GetAlpha ()
	{
		if (gameObject.guiTexture != null)
			return gameObject.guiTexture.color.a;
		if (gameObject.renderer != null)
			return gameObject.renderer.material.color.a;
		return 1f;
	}

	void SetAlpha (float alpha)
	{
		if (gameObject.guiTexture != null) {
			Color c = gameObject.guiTexture.color;
			c.a = alpha;
			gameObject.guiTexture.color = c;
		} else if (gameObject.renderer != null) {
			Color c = gameObject.renderer.material.color;
			c.a = alpha;
			gameObject.renderer.material.color = c;
		}
	}
}
