// Plain stand-in for the Unity engine: the members the scripts call, and Engine.Step.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		/// <summary>
		/// Only a null reference converts to false here, whereas in Unity a destroyed object does
		/// too.
		/// </summary>
		public static implicit operator bool (Object o) { return o != null; }
	}

	public class GameObject : Object {
		public static List<GameObject> all = new List<GameObject> ();
		public string tag;
		public bool activeSelf = true;
		public Transform transform;
		public List<Component> components = new List<Component> ();
		public GameObject (string name) { this.name = name; all.Add (this); transform = AddComponent<Transform> (); }
		public bool activeInHierarchy { get { return activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only sets the flag, whereas Unity also runs OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }
		public T AddComponent<T> () where T : Component, new () { T c = new T (); c.gameObject = this; components.Add (c); return c; }
		public T GetComponent<T> () where T : Component { return components.Find (c => c is T) as T; }
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) { return all.Find (g => g.tag == tag && g.activeInHierarchy); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public bool enabled = true;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component {
		internal bool started;
		internal Dictionary<IEnumerator, float> routines = new Dictionary<IEnumerator, float> ();
		public void StartCoroutine (IEnumerator routine) {
			routines.Remove (routine);
			if (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines[routine] = Time.time + (wait == null ? 0 : wait.seconds);
			}
		}
		public void Invoke (string methodName, float time) { StartCoroutine (Later (methodName, time)); }
		IEnumerator Later (string methodName, float time) { yield return new WaitForSeconds (time); Call (methodName); }
		internal void Call (string methodName) { GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null); }
	}

	public static class Engine {
		// Due coroutines go on first: one started in this frame waits for the next.
		public static void Step (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> live = new List<MonoBehaviour> ();
			foreach (GameObject g in GameObject.all) if (g.activeInHierarchy) foreach (Component c in g.components) if (c is MonoBehaviour && c.enabled) live.Add ((MonoBehaviour)c);
			// Unity resumes such coroutines after Update instead.
			foreach (MonoBehaviour b in live)
				foreach (IEnumerator r in new List<IEnumerator> (b.routines.Keys)) if (Time.time >= b.routines[r] && b.gameObject.activeInHierarchy) b.StartCoroutine (r);
			foreach (MonoBehaviour b in live) if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; b.Call ("Start"); }
			foreach (MonoBehaviour b in live) if (b.gameObject.activeInHierarchy) b.Call ("Update");
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.LookRotation (new Vector3 (0, 0, 1));
		public Transform parent;
		List<Transform> children = new List<Transform> ();
		public Vector3 forward { get { return rotation.forward; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }
		/// <summary>
		/// Neither leaves the old parent's child list nor keeps the world position, as Unity's
		/// SetParent does.
		/// </summary>
		public void SetParent (Transform parent) { this.parent = parent; parent.children.Add (this); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static float Distance (Vector3 a, Vector3 b) { Vector3 d = a - b; return (float)System.Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z); }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return a + -b; }
		public static Vector3 operator - (Vector3 a) { return a * -1; }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3 (a.x * f, a.y * f, a.z * f); }
	}

	public struct Quaternion {
		public Vector3 forward;
		/// <summary>
		/// A zero vector gives NaN here, whereas Unity logs a message and returns the identity
		/// rotation.
		/// </summary>
		public static Quaternion LookRotation (Vector3 forward) { Quaternion q; q.forward = forward * (1 / Vector3.Distance (forward, new Vector3 ())); return q; }
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) { return LookRotation (a.forward * (1 - t) + b.forward * t); }
	}

	public static class Time { public static float time, deltaTime; }

	public static class Random {
		static System.Random random = new System.Random ();
		public static float Range (float min, float max) { return min + (max - min) * random.Next (1000001) / 1000000f; }
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class Debug { public static void Log (object message) { System.Console.WriteLine (message); } }

	public class WaitForSeconds { public float seconds; public WaitForSeconds (float seconds) { this.seconds = seconds; } }

	public class Animator : Component {
		public bool applyRootMotion;
		public Dictionary<string, object> parameters = new Dictionary<string, object> ();
		// Stands in for the controller asset: a bool parameter and the tag of the state it leads to.
		public Dictionary<string, string> stateTags = new Dictionary<string, string> ();
		public void SetBool (string name, bool value) { parameters[name] = value; }
		public bool GetBool (string name) { return parameters.ContainsKey (name) && (bool)parameters[name]; }
		public void SetInteger (string name, int value) { parameters[name] = value; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) {
			AnimatorStateInfo info = new AnimatorStateInfo ();
			foreach (KeyValuePair<string, string> s in stateTags) if (GetBool (s.Key)) info.tag = s.Value;
			return info;
		}
	}

	public struct AnimatorStateInfo {
		internal string tag;
		public bool IsTag (string tag) { return this.tag == tag; }
	}

	public class NavMeshAgent : MonoBehaviour {
		public float stoppingDistance;
		bool moving;
		Vector3 destination;
		public float remainingDistance { get { return Vector3.Distance (transform.position, destination); } }
		public void SetDestination (Vector3 target) { destination = target; moving = true; }
		void Update () {
			// Moves in a straight line at a fixed 3.5 units a second, ignoring the mesh, whereas
			// Unity paths around obstacles and accelerates.
			float step = System.Math.Min (3.5f * Time.deltaTime, remainingDistance - stoppingDistance);
			if (moving && step > 0) transform.position = transform.position + (destination - transform.position) * (step / remainingDistance);
		}
	}

	public class Collider : Component { }
	public class CapsuleCollider : Collider { }
	/// <summary>
	/// AddForce does nothing here, whereas Unity applies the force to the body.
	/// </summary>
	public class Rigidbody : Component { public void AddForce (Vector3 force) { } }
	public class AudioSource : Component { }
	public class LineRenderer : Component { public void SetPosition (int index, Vector3 position) { } }
	public class Sprite : Object { }

	public struct RaycastHit { public Vector3 point, normal; public Collider collider; public Rigidbody rigidbody; }

	public static class Physics {
		// Each active, enabled collider is a sphere of radius 0.5; a ray passes out of one it starts in.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit ();
			foreach (GameObject g in GameObject.all) {
				Collider c = g.GetComponent<Collider> ();
				Vector3 to = g.transform.position - origin;
				float along = to.x * direction.x + to.y * direction.y + to.z * direction.z, length = Vector3.Distance (to, new Vector3 ());
				float distance = along - (float)System.Math.Sqrt (0.25f - length * length + along * along);
				if (c && c.enabled && g.activeInHierarchy && length > 0.5f && distance >= 0 && distance <= maxDistance) {
					maxDistance = distance;
					hitInfo.point = origin + direction * distance;
					hitInfo.normal = (hitInfo.point - g.transform.position) * 2;
					hitInfo.collider = c;
					hitInfo.rigidbody = g.GetComponent<Rigidbody> ();
				}
			}
			return hitInfo.collider;
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Component { public Sprite sprite; }
}
