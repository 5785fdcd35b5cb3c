// Stand-in for the Unity engine: the object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour). Only the members that the game's scripts, the example and the tests call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		internal virtual bool Alive { get { return !destroyed; } }

		// As in Unity, a destroyed object compares equal to null and tests false.
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && o.Alive; }
		public static bool operator == (Object a, Object b) { return a ? ReferenceEquals (a, b) : !b; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object> ();
			GameObject copy = Engine.Copy (original, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in map.Values.OfType<Component> ())
				Engine.Remap (c, map);
			Engine.Awaken (copy);
			return copy;
		}
		public static void Destroy (Object obj, float t = 0) { Engine.destroying.Add ((obj, Engine.now + t)); }
		public static void DontDestroyOnLoad (Object target) { Engine.Root (target as GameObject ?? ((Component)target).gameObject).kept = true; }
		public static T FindObjectOfType<T> () where T : Object
		{
			return Engine.Live ().Select (g => g.GetComponent<T> ()).FirstOrDefault (c => c != null);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true, prefab, kept;
		/// <summary>
		/// Any string is taken here. Unity throws when a tag that is not defined in its tag list is
		/// set. FindGameObjectWithTag with such a tag gives null in this stub, unlike Unity, which
		/// throws.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent ? transform.parent.gameObject.activeInHierarchy : !prefab); } }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.objects.Add (this);
		}
		public void SetActive (bool value)
		{
			active = value;
			if (value)
				Engine.Awaken (this);
			else
				Engine.Deactivated ();
		}
		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			Engine.Awaken (this);
			return c;
		}
		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default (T);
		}
		public T GetComponentInChildren<T> ()
		{
			if (!activeInHierarchy)
				return default (T);
			T found = GetComponent<T> ();
			foreach (Transform child in transform.children)
				if (found == null)
					found = child.gameObject.GetComponentInChildren<T> ();
			return found;
		}
		/// <summary>
		/// Searches the object and then each parent up to the root, whether active or not. Unity's
		/// GetComponentInParent skips inactive objects by default.
		/// </summary>
		public T GetComponentInParent<T> ()
		{
			T found = GetComponent<T> ();
			return found != null || !transform.parent ? found : transform.parent.gameObject.GetComponentInParent<T> ();
		}
		public static GameObject FindGameObjectWithTag (string tag) { return Engine.Live ().FirstOrDefault (g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.Live ().Where (g => g.tag == tag).ToArray (); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool Alive { get { return !destroyed && gameObject; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T> (); }
		public T GetComponentInParent<T> () { return gameObject.GetComponentInParent<T> (); }
		internal Component CopyTo (GameObject owner)
		{
			var c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			if (c is Behaviour b)
				b.awoken = b.started = false;
			return c;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Transform parent { get { return parentTransform; } set { SetParent (value); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }

		public void SetParent (Transform p, bool worldPositionStays = true)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			parentTransform?.children.Remove (this);
			parentTransform = p;
			p?.children.Add (this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
			}
		}
		public Vector3 position {
			get { return parentTransform ? parentTransform.position + parentTransform.rotation * localPosition : localPosition; }
			set { localPosition = parentTransform ? Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position) : value; }
		}
		public Quaternion rotation {
			get { return parentTransform ? parentTransform.rotation * localRotation : localRotation; }
			set { localRotation = parentTransform ? Quaternion.Inverse (parentTransform.rotation) * value : value; }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public void Rotate (float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler (xAngle, yAngle, zAngle); }
		// The old overload: turns about an axis through the object's own position, the angle in radians.
		public void RotateAround (Vector3 axis, float angle) { rotation = Quaternion.AngleAxis (angle * Mathf.Rad2Deg, axis) * rotation; }
		public void LookAt (Transform target) { rotation = Quaternion.LookRotation (target.position - position); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo> ();

		public void StartCoroutine (IEnumerator routine) { Engine.Run (this, routine); }
		public void StartCoroutine (string methodName, object value = null)
		{
			StartCoroutine ((IEnumerator)Method (methodName).Invoke (this, value == null ? null : new [] { value }));
		}
		MethodInfo Method (string name)
		{
			var key = (GetType (), name);
			if (!methods.TryGetValue (key, out MethodInfo m))
				methods [key] = m = GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m;
		}
		// Calls a message such as Start, Update or OnTriggerEnter when the script has it.
		internal void Send (string message, object arg = null)
		{
			MethodInfo m = Method (message);
			try {
				m?.Invoke (this, m.GetParameters ().Length == 0 ? null : new [] { arg });
			} catch (TargetInvocationException e) {
				Engine.Report (e.InnerException);
			}
		}
	}
}
