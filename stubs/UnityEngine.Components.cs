// Stand-in for the Unity engine (UnityEngine, 4.x API): the built-in components and assets the
// game's scripts use. They hold their state; no physics, sound or rendering runs behind them.
using System;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;

		/// <summary>
		/// Viewport position times the screen size, plus the pixel inset; scale is ignored.
		/// </summary>
		public Rect GetScreenRect ()
		{
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play () { isPlaying = true; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play () { isPlaying = true; }
	}

	public class Animator : Behaviour { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material () };
		public Material material { get { return materials [0]; } set { materials [0] = value; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public bool useGravity = true, freezeRotation, isKinematic;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		/// <summary>
		/// No physics runs here, so a force moves nothing.
		/// </summary>
		public void AddForce (Vector3 force) { }
	}

	public class Collider : Component { }

	/// <summary>
	/// An axis-aligned box around the object's position; Physics.Raycast hits it.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public struct WheelFrictionCurve
	{
		public float stiffness;
	}

	/// <summary>
	/// Holds what the car sets (torque, steering) and what the host sets (rpm).
	/// </summary>
	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, rpm;
		public float radius = 0.5f, suspensionDistance = 0.1f;
		public Vector3 center;
		public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { stiffness = 1 };
		public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { stiffness = 1 };
	}

	/// <summary>
	/// Built by the host for a contact with the other object, and sent with SendMessage.
	/// </summary>
	public class Collision
	{
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.collider; } }

		public Collision (GameObject other) { gameObject = other; }
	}

	/// <summary>
	/// Maps a screen point straight into the world: the pixel's x and y, in world units, from the
	/// camera's position, looking along its forward axis.
	/// </summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main {
			get {
				foreach (GameObject go in Scene.AllObjects ())
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.camera)
						return go.camera;
				return null;
			}
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray (ScreenToWorldPoint (new Vector3 (position.x, position.y, 0)), transform.forward);
		}

		public Vector3 ScreenToWorldPoint (Vector3 position) { return transform.TransformPoint (position); }

		public Vector3 WorldToScreenPoint (Vector3 position) { return transform.InverseTransformDirection (position - transform.position); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);

		public static bool Raycast (Ray ray, out RaycastHit hit) { return Raycast (ray.origin, ray.direction, out hit, float.PositiveInfinity); }

		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance) { return Raycast (ray.origin, ray.direction, out hit, maxDistance); }

		/// <summary>
		/// The nearest active box collider the ray enters within maxDistance.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit ();
			direction = direction.normalized;
			float best = maxDistance;
			foreach (GameObject go in Scene.AllObjects ()) {
				BoxCollider box = go.GetComponent<BoxCollider> ();
				if (!box || !go.activeInHierarchy)
					continue;
				Vector3 min = go.transform.position + box.center - box.size / 2, max = min + box.size;
				float enter = 0, exit = float.PositiveInfinity;
				float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				for (int i = 0; i < 3 && enter <= exit; i++) {
					if (Math.Abs (d [i]) < 1e-9f) {
						if (o [i] < lo [i] || o [i] > hi [i])
							exit = -1;
						continue;
					}
					float t1 = (lo [i] - o [i]) / d [i], t2 = (hi [i] - o [i]) / d [i];
					enter = Math.Max (enter, Math.Min (t1, t2));
					exit = Math.Min (exit, Math.Max (t1, t2));
				}
				if (enter <= exit && enter <= best) {
					best = enter;
					hit = new RaycastHit { point = origin + direction * enter, distance = enter, collider = box };
				}
			}
			return hit.collider != null;
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}

	/// <summary>
	/// Scene-view drawing of the editor; nothing is drawn here.
	/// </summary>
	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere (Vector3 center, float radius) { }
		public static void DrawLine (Vector3 from, Vector3 to) { }
	}
}
