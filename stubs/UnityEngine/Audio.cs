// Stand-in for the Unity engine's sound: no sound is made; an AudioSource prints what the speaker would
// do, an AudioListener is only switched on and off, and an AudioMixer keeps its exposed values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		float level = 1;
		public float volume {
			get { return level; }
			set {
				if (value != level)
					Console.WriteLine ("[speaker] " + name + " volume " + value);
				level = value;
			}
		}
		public void Play () { Console.WriteLine ("[speaker] " + name + " plays"); }
		public void Stop () { Console.WriteLine ("[speaker] " + name + " stops"); }
	}

	public class AudioListener : Behaviour
	{
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		internal readonly SortedDictionary<string, float> values = new SortedDictionary<string, float> ();
		public bool SetFloat (string name, float value)
		{
			values [name] = value;
			return true;
		}
	}
}
