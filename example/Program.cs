// The host's part: starts the game at the main menu, reads a player's commands one a line, runs frames
// and prints the screen after each. PlayerPrefs are kept in PlayerPrefs.txt, in the folder it runs in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main ()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		PlayerPrefs.Open ("PlayerPrefs.txt");
		Start ();
		Console.WriteLine (Screen ());
		for (string line; (line = Console.ReadLine ()) != null && line.Trim () != "quit";)
			Console.WriteLine (Do (line));
		PlayerPrefs.Save ();
	}

	// Loads the first scene of the build list and runs its first frame.
	public static void Start ()
	{
		Scenes.Register ();
		Engine.Load (0);
		Engine.Frame ();
	}

	// Carries out one command and returns the screen after it.
	public static string Do (string line)
	{
		string[] words = line.Trim ().Split (' ');
		string name = string.Join (" ", words.Skip (1).SkipLast (1)), last = words [^1];
		int frames = 1;
		switch (words [0]) {
		case "click":
			Button button = Find<Button> (string.Join (" ", words.Skip (1)), b => b.enabled && b.interactable);
			button?.onClick.Invoke ();
			break;
		case "slide":
			Slider slider = Find<Slider> (name);
			if (slider)
				slider.value = float.Parse (last, CultureInfo.InvariantCulture);
			break;
		case "type":
			InputField field = Find<InputField> (words [1]);
			if (field)
				field.text = string.Join (" ", words.Skip (2));
			break;
		case "key":
			Engine.keys.Add (Enum.Parse<KeyCode> (last));
			break;
		case "axis":
			Engine.axes [name] = float.Parse (last, CultureInfo.InvariantCulture);
			break;
		case "drag":
			Collider body = Find<Collider> (name);
			if (body)
				Engine.Drag (body.gameObject, float.Parse (last, CultureInfo.InvariantCulture));
			break;
		case "wait":
			frames = (int)Math.Round (double.Parse (last, CultureInfo.InvariantCulture) / (Application.targetFrameRate > 0 ? 1.0 / Application.targetFrameRate : 0.02));
			break;
		case "show":
			frames = 0;
			break;
		default:
			Console.WriteLine ("commands: click NAME, slide NAME VALUE, type NAME TEXT, key KEYCODE, axis NAME VALUE, drag NAME DX, wait SECONDS, show, quit");
			frames = 0;
			break;
		}
		// A command takes a frame; when that frame loads a scene, the new scene's first frame runs too.
		int loads = Engine.loads;
		for (int i = 0; i < frames; i++)
			Engine.Frame ();
		if (frames == 1 && Engine.loads != loads)
			Engine.Frame ();
		return Screen ();
	}

	static T Find<T> (string name, Func<T, bool> usable = null) where T : Component
	{
		T found = Engine.Live ().Where (g => g.name == name).Select (g => g.GetComponent<T> ()).FirstOrDefault (c => c && (usable == null || usable (c)));
		if (!found)
			Console.WriteLine ("no usable " + typeof (T).Name + " named '" + name + "' on the screen");
		return found;
	}

	// The scene's name and quality level, then every active object that shows something, with what it shows.
	public static string Screen ()
	{
		var screen = new StringBuilder ("== " + Engine.Scene + " == quality " + QualitySettings.GetQualityLevel () + "\n");
		foreach (GameObject g in Engine.Live ()) {
			var parts = new List<string> ();
			foreach (Component c in g.components) {
				if (c is Text t)
					parts.Add ('"' + t.text + '"');
				if (c is Image i)
					parts.Add ("image" + (i.fillAmount < 1 ? " fill " + i.fillAmount.ToString ("0.###") : "") + (i.color.Equals (Color.white) ? "" : " " + i.color));
				if (c is Button b)
					parts.Add (b.enabled && b.interactable ? "button" : "button (not clickable)");
				if (c is Slider s)
					parts.Add ("slider " + s.value.ToString ("0.###"));
				if (c is InputField f)
					parts.Add ("input \"" + f.text + '"');
				if (c is AudioListener l)
					parts.Add ("listener " + (l.enabled ? "on" : "off"));
				if (c is Collider)
					parts.Add ("at " + g.transform.position + " facing " + g.transform.rotation.eulerAngles);
			}
			if (parts.Count > 0)
				screen.AppendLine (g.name + ": " + string.Join (", ", parts));
		}
		if (Scenes.Mixer.values.Count > 0)
			screen.AppendLine ("mixer: " + string.Join (", ", Scenes.Mixer.values.Select (p => p.Key + " " + p.Value)));
		return screen.ToString ();
	}
}
