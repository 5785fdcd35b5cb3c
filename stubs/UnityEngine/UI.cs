// Stand-in for the Unity engine's UI: Text, Image, Button, Slider, InputField and UnityEvent. Nothing is
// drawn; the host prints them.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1;
		public Color color = Color.white;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01 (value); } }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent ();
	}

	public class Slider : Behaviour
	{
		float current;
		public float minValue, maxValue = 1;
		public bool wholeNumbers;
		public UnityEvent<float> onValueChanged = new UnityEvent<float> ();
		// Kept within the range (and whole when wholeNumbers is set); a change is sent to the listeners.
		public float value {
			get { return current; }
			set {
				float v = Math.Clamp (value, minValue, maxValue);
				v = wholeNumbers ? MathF.Round (v) : v;
				if (v != current) {
					current = v;
					onValueChanged.Invoke (v);
				}
			}
		}
	}

	public class InputField : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction ();
	public delegate void UnityAction<T0> (T0 arg0);

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction> ();
		public void AddListener (UnityAction call) { calls.Add (call); }
		public void Invoke () { UnityEvent<bool>.Call (calls, call => call ()); }
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>> ();
		public void AddListener (UnityAction<T0> call) { calls.Add (call); }
		public void Invoke (T0 arg0) { Call (calls, call => call (arg0)); }
		// A listener that throws is reported and the others still run.
		internal static void Call<T> (List<T> calls, Action<T> invoke)
		{
			foreach (T call in calls.ToArray ())
				try {
					invoke (call);
				} catch (Exception e) {
					Engine.Report (e);
				}
		}
	}
}
