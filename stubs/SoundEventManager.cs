// Stand-in for the sound library over the audio device. There is no audio output here: each call is
// printed, a sound lasts no time, and the playing loops and each sound's settings are kept.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SoundEventManager {
	public static readonly SoundEventManager I = new SoundEventManager ();
	public readonly HashSet<string> loops = new HashSet<string> ();
	private readonly Dictionary<string, cfg> cfgs = new Dictionary<string, cfg> ();

	public class cfg {
		public float globalMulVolume = 1f;
	}

	/// <summary>onEnd runs when the sound has ended, which is at once here.</summary>
	public void Play (string name, Action onEnd = null) {
		Debug.Log ("SoundEventManager.Play(" + name + ")");
		onEnd?.Invoke ();
	}

	public void PlayMulti (string name) {
		Debug.Log ("SoundEventManager.PlayMulti(" + name + ")");
	}

	public void PlayLoop (string name) {
		Debug.Log ("SoundEventManager.PlayLoop(" + name + ")");
		loops.Add (name);
	}

	public void StopLoop (string name, float fade) {
		Debug.Log ("SoundEventManager.StopLoop(" + name + ", " + fade + ")");
		loops.Remove (name);
	}

	public void StopLoopNow (string name) {
		Debug.Log ("SoundEventManager.StopLoopNow(" + name + ")");
		loops.Remove (name);
	}

	public cfg findcfg (string name) {
		if (!cfgs.ContainsKey (name)) {
			cfgs[name] = new cfg ();
		}
		return cfgs[name];
	}
}
