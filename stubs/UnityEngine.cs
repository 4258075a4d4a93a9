// Stand-in for the Unity engine, not Unity itself: only the members the game's scripts call, doing
// the plain work, and Engine, the frame loop and scene list that the example host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Clone (original);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Removes the object and its children at once, while Unity's Destroy takes effect only
		/// after the current Update loop.
		/// </summary>
		public static void Destroy (GameObject o)
		{
			if (o != null) {
				o.transform.parent = null;
				Engine.Remove (o);
			}
		}

		public static void DontDestroyOnLoad (GameObject o)
		{
			o.kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal bool kept;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public void SetActive (bool value)
		{
			// Only the flag changes here, while Unity also sends OnEnable or OnDisable to the
			// object's scripts.
			activeSelf = value;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			Engine.Send (c, "Awake");
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal Component Copy (GameObject owner)
		{
			Component c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			Renderer r = c as Renderer;
			if (r != null) {
				r.material = new Material { color = r.material.color };
			}
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			StartCoroutine (Engine.Later (this, methodName, time));
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Step (new Engine.Routine { owner = this, steps = routine });
		}
	}

	public class Transform : Component
	{
		public Vector3 localScale = Vector3.one;
		public List<Transform> children = new List<Transform> ();
		Vector3 place;
		Quaternion turn;
		Transform parentTransform;

		public Vector3 position {
			get { return place; }
			set {
				foreach (Transform c in children) {
					c.position = c.place + value - place;
				}
				place = value;
			}
		}

		// Children turn with their parent about its position; only z turns are carried.
		public Quaternion rotation {
			get { return turn; }
			set {
				float degrees = value.eulerAngles.z - turn.eulerAngles.z;
				float cos = (float)Math.Cos (degrees * Math.PI / 180), sin = (float)Math.Sin (degrees * Math.PI / 180);
				foreach (Transform c in children) {
					Vector3 d = c.place - place;
					c.position = place + new Vector3 (d.x * cos - d.y * sin, d.x * sin + d.y * cos, d.z);
					c.rotation = Quaternion.Euler (c.turn.eulerAngles.x, c.turn.eulerAngles.y, c.turn.eulerAngles.z + degrees);
				}
				turn = value;
			}
		}

		public Transform parent {
			get { return parentTransform; }
			set { SetParent (value); }
		}

		public void SetParent (Transform p)
		{
			if (parentTransform != null) {
				parentTransform.children.Remove (this);
			}
			parentTransform = p;
			if (p != null) {
				p.children.Add (this);
			}
		}

		public Transform Find (string childName)
		{
			return children.FirstOrDefault (c => c.gameObject.name == childName);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3 (0, 0, 0), one = new Vector3 (1, 1, 1), forward = new Vector3 (0, 0, 1);

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float f)
		{
			return new Vector3 (a.x * f, a.y * f, a.z * f);
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3 (x, y, (z % 360 + 360) % 360) };
		}

		public static Quaternion Euler (Vector3 angles)
		{
			return Euler (angles.x, angles.y, angles.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public static readonly Color blue = new Color (0, 0, 1), green = new Color (0, 1, 0);

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute (float min, float max)
		{
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	// A fixed 1500 x 1000 pixel screen, 100 pixels to a world unit, its centre at the origin.
	public class Camera
	{
		public static Camera main = new Camera ();
		public float aspect;

		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			return new Vector3 ((p.x - 750) / 100, (p.y - 500) / 100, p.z);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play ()
		{
			Console.WriteLine ("sound: " + (clip != null ? clip.name : gameObject.name));
		}

		public void PlayOneShot (AudioClip clip)
		{
			Console.WriteLine ("sound: " + clip.name);
		}

		public void Stop ()
		{
			Console.WriteLine ("stop: " + (clip != null ? clip.name : gameObject.name));
		}
	}

	public class ParticleSystem : Component
	{
		/// <summary>
		/// Does nothing in this stub, while Unity's Play starts emitting particles.
		/// </summary>
		public void Play ()
		{
		}
	}

	public class Animator : Behaviour
	{
	}

	public class Material
	{
		public Color color = new Color (1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color (1, 1, 1);
	}

	// A box of the given size around its transform's position.
	public class Collider2D : Component
	{
		public Vector3 size = new Vector3 (1, 1, 0);

		internal bool Overlaps (Vector3 p, Vector3 s)
		{
			return Math.Abs (p.x - transform.position.x) * 2 < s.x + size.x && Math.Abs (p.y - transform.position.y) * 2 < s.y + size.y;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		public static RaycastHit2D Raycast (Vector3 origin, Vector3 direction)
		{
			// Direction is ignored here: the hit is the collider whose box holds the origin point,
			// lowest z first. Unity casts along the direction.
			return new RaycastHit2D { collider = Engine.Colliders ().Where (c => c.Overlaps (origin, Vector3.zero)).OrderBy (c => c.transform.position.z).FirstOrDefault () };
		}
	}

	// Set by the host for one frame.
	public static class Input
	{
		public static bool buttonDown, button, buttonUp;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown (int b)
		{
			// The button index is ignored, so every button reads the same flag, while Unity tracks
			// each button apart.
			return buttonDown;
		}

		public static bool GetMouseButton (int b)
		{
			return button;
		}

		public static bool GetMouseButtonUp (int b)
		{
			return buttonUp;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		/// <summary>
		/// Draws nothing, while Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine (Vector3 start, Vector3 end, Color color = default (Color))
		{
		}
	}

	public static class Application
	{
		public static void OpenURL (string url)
		{
			Console.WriteLine ("open: " + url);
		}
	}

	// The frame loop, on a fixed clock of 60 frames a second, and the scenes the host registers.
	public static class Engine
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static List<GameObject> objects = new List<GameObject> ();
		internal static string pending;
		static int frame;
		static List<Routine> routines = new List<Routine> ();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int due;
		}

		public static void Frame ()
		{
			MonoBehaviour[] live = objects.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToArray ();
			foreach (MonoBehaviour b in live) {
				if (Runs (b) && !b.started) {
					b.started = true;
					IEnumerator r = Send (b, "Start") as IEnumerator;
					if (r != null) {
						b.StartCoroutine (r);
					}
				}
			}
			foreach (MonoBehaviour b in live) {
				if (Runs (b)) {
					Send (b, "Update");
				}
			}
			foreach (Routine r in routines.ToArray ()) {
				routines.Remove (r);
				if (objects.Contains (r.owner.gameObject)) {
					if (r.due > frame) {
						routines.Add (r);
					} else {
						Step (r);
					}
				}
			}
			Triggers ();
			if (pending != null) {
				string name = pending;
				pending = null;
				objects.RemoveAll (g => !Root (g).kept);
				Console.WriteLine ("scene: " + name);
				scenes [name] ();
			}
			frame++;
		}

		static bool Runs (MonoBehaviour b)
		{
			return b.enabled && b.gameObject.activeInHierarchy && objects.Contains (b.gameObject);
		}

		static GameObject Root (GameObject g)
		{
			return g.transform.parent == null ? g : Root (g.transform.parent.gameObject);
		}

		internal static object Send (object target, string message, params object[] args)
		{
			MethodInfo m = target.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke (target, args);
		}

		internal static void Step (Routine r)
		{
			if (r.steps.MoveNext ()) {
				WaitForSeconds w = r.steps.Current as WaitForSeconds;
				r.due = frame + (w == null ? 1 : (int)Math.Round (w.seconds * 60));
				routines.Add (r);
			}
		}

		internal static IEnumerator Later (MonoBehaviour b, string methodName, float time)
		{
			yield return new WaitForSeconds (time);
			Send (b, methodName);
		}

		internal static IEnumerable<Collider2D> Colliders ()
		{
			return objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<Collider2D> ());
		}

		// Each pair of colliders that begins to overlap gets OnTriggerEnter2D, each with the other.
		static void Triggers ()
		{
			Collider2D[] all = Colliders ().ToArray ();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < all.Length; i++) {
				for (int j = i + 1; j < all.Length; j++) {
					// Any overlapping pair is told here, while Unity sends OnTriggerEnter2D only
					// when one collider is a trigger and one of the pair has a Rigidbody2D.
					if (all [i].Overlaps (all [j].transform.position, all [j].size) && now.Add ((all [i], all [j])) && !touching.Contains ((all [i], all [j]))) {
						Tell (all [i], all [j]);
						Tell (all [j], all [i]);
					}
				}
			}
			touching = now;
		}

		static void Tell (Collider2D to, Collider2D other)
		{
			foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour> ().ToArray ()) {
				Send (b, "OnTriggerEnter2D", other);
			}
		}

		internal static GameObject Clone (GameObject o)
		{
			GameObject copy = new GameObject (o.name);
			copy.tag = o.tag;
			copy.activeSelf = o.activeSelf;
			copy.transform.position = o.transform.position;
			copy.transform.rotation = o.transform.rotation;
			copy.transform.localScale = o.transform.localScale;
			foreach (Component c in o.components.Where (c => !(c is Transform))) {
				// Copied scripts are added without Awake, while Unity's Instantiate calls Awake on
				// the scripts of an active clone.
				copy.components.Add (c.Copy (copy));
			}
			foreach (Transform t in o.transform.children) {
				Clone (t.gameObject).transform.SetParent (copy.transform);
			}
			return copy;
		}

		internal static void Remove (GameObject o)
		{
			objects.Remove (o);
			foreach (Transform t in o.transform.children) {
				Remove (t.gameObject);
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (string sceneName)
		{
			Engine.pending = sceneName;
		}

		public static void LoadSceneAsync (string sceneName)
		{
			// Returns nothing and acts exactly as LoadScene, while Unity returns an
			// AsyncOperation.
			Engine.pending = sceneName;
		}
	}
}

namespace UnityEngine.UI
{
}

namespace UnityEngine.EventSystems
{
}
