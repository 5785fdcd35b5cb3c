// Stand-in for the Unity engine: the player loop, scenes, time, input, PlayerPrefs and the other static
// services the scripts call. Engine is the host's side of it (not Unity's): the build list, running
// frames, keys, axes and mouse drags.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	internal static class Engine
	{
		class Routine { public MonoBehaviour owner; public IEnumerator steps; public int frame; public double until; public bool done; }

		internal static (string name, Action build)[] scenes;
		internal static string Scene;
		internal static int frameCount, loads, pending = -1;
		internal static double now;
		internal static AsyncOperation loading;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<(Object obj, double time)> destroying = new List<(Object, double)> ();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)> ();
		static bool building;

		internal static List<GameObject> Live () { return objects.Where (g => g.activeInHierarchy).ToList (); }
		internal static GameObject Root (GameObject g) { return g.transform.parent ? Root (g.transform.parent.gameObject) : g; }
		static IEnumerable<MonoBehaviour> Scripts () { return Live ().SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList (); }
		static bool Runs (MonoBehaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Report (Exception e)
		{
			Console.WriteLine (e.GetType ().Name + ": " + e.Message + "\n" + e.StackTrace?.Split ('\n') [0].Trim ());
		}

		// Destroys every object but those kept by DontDestroyOnLoad, makes the scene and wakes what is active.
		internal static void Load (int index)
		{
			foreach (GameObject g in objects.ToArray ())
				if (!Root (g).kept)
					Kill (g);
			Scene = scenes [index].name;
			loads++;
			building = true;
			scenes [index].build ();
			building = false;
			foreach (GameObject g in objects.ToArray ())
				if (!g.transform.parent)
					Awaken (g);
		}
		// Forgets every object, the kept ones too, as a new start of the program would.
		internal static void Reset ()
		{
			foreach (GameObject g in objects.ToArray ())
				Kill (g);
			routines.Clear ();
			destroying.Clear ();
			keys.Clear ();
			axes.Clear ();
			loading = null;
			pending = -1;
			Time.timeScale = 1;
			Application.targetFrameRate = -1;
		}
		static void Kill (GameObject g)
		{
			foreach (Transform child in g.transform.children.ToArray ())
				Kill (child.gameObject);
			g.destroyed = true;
			g.transform.parent = null;
			objects.Remove (g);
			Deactivated ();
		}
		internal static void Awaken (GameObject g)
		{
			if (building || !g.activeInHierarchy)
				return;
			foreach (Behaviour b in g.components.OfType<Behaviour> ().ToArray ())
				if (!b.awoken) {
					b.awoken = true;
					(b as MonoBehaviour)?.Send ("Awake");
				}
			foreach (Transform child in g.transform.children.ToArray ())
				Awaken (child.gameObject);
		}
		// Coroutines stop and contacts end for whatever is no longer active.
		internal static void Deactivated ()
		{
			foreach (Routine r in routines)
				r.done |= !r.owner.gameObject.activeInHierarchy;
			contacts.RemoveWhere (p => !p.Item1.gameObject.activeInHierarchy || !p.Item2.gameObject.activeInHierarchy);
		}

		internal static GameObject Copy (GameObject original, Dictionary<Object, Object> map)
		{
			var copy = new GameObject (original.name) { tag = original.tag, active = original.active };
			map [original] = copy;
			map [original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components.Skip (1)) {
				Component k = c.CopyTo (copy);
				copy.components.Add (k);
				map [c] = k;
			}
			foreach (Transform child in original.transform.children)
				Copy (child.gameObject, map).transform.SetParent (copy.transform, false);
			return copy;
		}
		// Points the copy's references to objects inside the original at their copies.
		internal static void Remap (Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType (); t != typeof (Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue (c);
					if (v is Object o && map.TryGetValue (o, out Object n))
						f.SetValue (c, n);
					else if (v is Object[] array && array.Any (e => e is Object && map.ContainsKey (e))) {
						array = (Object[])array.Clone ();
						for (int i = 0; i < array.Length; i++)
							if (array [i] is Object e && map.ContainsKey (e))
								array [i] = map [e];
						f.SetValue (c, array);
					}
				}
		}

		internal static void Run (MonoBehaviour owner, IEnumerator steps)
		{
			var r = new Routine { owner = owner, steps = steps };
			routines.Add (r);
			Step (r);
		}
		static void Step (Routine r)
		{
			bool more = false;
			try {
				more = r.steps.MoveNext ();
			} catch (Exception e) {
				Report (e);
			}
			r.done |= !more;
			r.frame = frameCount;
			r.until = r.steps.Current is WaitForSeconds w ? now + w.seconds - 1e-6 : 0;
		}

		// One frame: Start, the physics step (while time runs), Update, coroutines, Destroy and a scene load.
		internal static void Frame ()
		{
			frameCount++;
			// Each frame here lasts exactly 1/targetFrameRate seconds, or 0.02 when no rate is
			// set, whereas Unity measures the real time that passed.
			Time.unscaledDeltaTime = Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 0.02f;
			Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour b in Scripts ())
				if (!b.started && Runs (b)) {
					b.started = true;
					b.Send ("Start");
				}
			if (Time.timeScale > 0)
				Physics ();
			foreach (MonoBehaviour b in Scripts ())
				if (b.started && Runs (b))
					b.Send ("Update");
			foreach (Routine r in routines.ToArray ())
				if (!r.done && r.frame < frameCount && now >= r.until)
					Step (r);
			routines.RemoveAll (r => r.done);
			foreach (var d in destroying.Where (d => d.time <= now).ToArray ()) {
				destroying.Remove (d);
				if (d.obj is GameObject g)
					Kill (g);
				else if (d.obj is Component c)
					c.gameObject.components.Remove (c);
				d.obj.destroyed = true;
			}
			if (loading != null && loading.progress >= 0.9f) {
				pending = loading.scene;
				loading.isDone = true;
				loading = null;
			} else if (loading != null)
				loading.progress = Math.Min (0.9f, loading.progress + 0.3f);
			keys.Clear ();
			if (pending >= 0) {
				int scene = pending;
				pending = -1;
				Load (scene);
			}
		}
		/// <summary>
		/// FixedUpdate runs once per frame with that frame's deltaTime, not on Unity's fixed step.
		/// Contacts are spheres alone, and OnTriggerEnter is sent to every script on both objects
		/// whenever two spheres first overlap, with no check for trigger flags or rigidbodies as
		/// Unity makes.
		/// </summary>
		static void Physics ()
		{
			foreach (MonoBehaviour b in Scripts ())
				if (b.started && Runs (b))
					b.Send ("FixedUpdate");
			foreach (GameObject g in Live ()) {
				Rigidbody body = g.GetComponent<Rigidbody> ();
				if (body)
					g.transform.position += body.velocity * Time.deltaTime;
				NavMeshAgent agent = g.GetComponent<NavMeshAgent> ();
				if (agent && agent.enabled)
					agent.Move (Time.deltaTime);
			}
			List<Collider> colliders = Live ().Select (g => g.GetComponent<Collider> ()).Where (c => c).ToList ();
			var touching = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (Vector3.Distance (colliders [i].transform.position, colliders [j].transform.position) < colliders [i].radius + colliders [j].radius)
						touching.Add ((colliders [i], colliders [j]));
			var entered = touching.Except (contacts).ToList ();
			contacts = touching;
			foreach (var (a, b) in entered) {
				Trigger (a, b);
				Trigger (b, a);
			}
		}
		static void Trigger (Collider self, Collider other)
		{
			if (self.gameObject.activeInHierarchy && other.gameObject.activeInHierarchy)
				foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour> ().ToArray ())
					m.Send ("OnTriggerEnter", other);
		}

		// The mouse pressed on an object, moved dx along Mouse X and let go.
		internal static void Drag (GameObject g, float dx)
		{
			float old = Input.GetAxis ("Mouse X");
			axes ["Mouse X"] = dx;
			foreach (string message in new [] { "OnMouseDown", "OnMouseDrag", "OnMouseUp" })
				foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour> ())
					m.Send (message);
			axes ["Mouse X"] = old;
		}
	}

	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime, timeScale = 1;
		/// <summary>
		/// A constant here, whereas Unity's fixedDeltaTime can be set.
		/// </summary>
		public const float fixedDeltaTime = 0.02f;
	}

	/// <summary>
	/// Only two keys exist here, so parsing any other key name throws; Unity's KeyCode has many
	/// more members.
	/// </summary>
	public enum KeyCode { UpArrow = 273, DownArrow = 274 }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) { return Engine.keys.Contains (key); }
		public static float GetAxis (string axisName) { return Engine.axes.TryGetValue (axisName, out float v) ? v : 0; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// These prefs hold only ints, in memory, and are written to the host's file on Save; Unity
		/// also stores floats and strings.
		/// </summary>
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();
		internal static string file;
		public static int GetInt (string key, int defaultValue = 0) { return values.TryGetValue (key, out int v) ? v : defaultValue; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static void DeleteAll () { values.Clear (); }
		public static void Save ()
		{
			if (file != null)
				File.WriteAllLines (file, values.Select (p => p.Key + "=" + p.Value));
		}
		// The host keeps them in a file of "key=value" lines.
		internal static void Open (string path)
		{
			file = path;
			if (File.Exists (path))
				foreach (string[] pair in File.ReadAllLines (path).Select (l => l.Split ('=')).Where (p => p.Length == 2))
					values [pair [0].Trim ()] = int.Parse (pair [1]);
		}
	}

	public static class QualitySettings
	{
		static int level = 5;
		public static void SetQualityLevel (int index) { level = Math.Clamp (index, 0, 5); }
		public static int GetQualityLevel () { return level; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		/// <summary>
		/// Only prints the address; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine ("[browser] opens " + url); }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }
	public class SpaceAttribute : Attribute { public SpaceAttribute (float height) { } }

	public class AsyncOperation
	{
		internal int scene;
		public bool isDone;
		public float progress;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		static int Index (string sceneName)
		{
			int index = Array.FindIndex (Engine.scenes, s => s.name == sceneName);
			if (index < 0)
				Console.WriteLine ("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
			return index;
		}
		public static void LoadScene (string sceneName) { Engine.pending = Index (sceneName); }
		public static void LoadScene (int sceneBuildIndex) { Engine.pending = sceneBuildIndex; }
		public static AsyncOperation LoadSceneAsync (string sceneName) { return LoadSceneAsync (Index (sceneName)); }
		public static AsyncOperation LoadSceneAsync (int sceneBuildIndex)
		{
			return sceneBuildIndex < 0 ? new AsyncOperation () : Engine.loading = new AsyncOperation { scene = sceneBuildIndex };
		}
	}
}
