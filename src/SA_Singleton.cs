using UnityEngine;
using System;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	private static T _instance;
	private static bool applicationIsQuitting = false;
	

	[Obsolete("instance is deprectaed, plase use Instance instaed")]
	public static T instance {
		get {
			return Instance;
		}
	}

		
	public static T Instance {
		get {
			// Once an instance is destroyed or the app quits, this returns null instead of
			// creating an object, so callers must handle null.
			if (applicationIsQuitting) {
				return null;
			}

			if (_instance == null) {
				_instance = FindObjectOfType(typeof(T)) as T;
				if (_instance == null) {		
					// With none in the scene, a new GameObject named after the type is created.
					_instance = new GameObject().AddComponent<T>();
					_instance.gameObject.name = _instance.GetType().Name;
				}
			}

			return _instance;
		}
	}


	public static bool HasInstance {
		get {
			return !IsDestroyed;
		}
	}

	public static bool IsDestroyed {
		get {
			if(_instance == null) {
				return true;
			} else {
				return false;
			}
		}
	}
	
	/// <summary>
	/// When Unity quits, it destroys objects in a random order.
	/// In principle, a Singleton is only destroyed when application quits.
	/// If any script calls Instance after it have been destroyed, 
	///   it will create a buggy ghost object that will stay on the Editor scene
	///   even after stopping playing the Application. 
	/// </summary>
	
	protected virtual void OnDestroy () {
		_instance = null;
		// The flag is set on any destroy, not only at quit, so Instance stays null afterwards.
		applicationIsQuitting = true;
	}

	protected virtual void OnApplicationQuit() {
		_instance = null;
		applicationIsQuitting = true;
	}
}
