// Stand-in for the iTween library: ScaleTo and PunchScale as linear tweens of localScale, run in the engine's frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { spring }

	Vector3 from, to;
	float delay, time, elapsed;
	bool punch;

	public static Hashtable Hash(params object[] args) {
		var hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		Add(target, args, false);
	}

	public static void PunchScale(GameObject target, Hashtable args) {
		Add(target, args, true);
	}

	static void Add(GameObject target, Hashtable args, bool punch) {
		var tween = target.AddComponent<iTween>();
		tween.punch = punch;
		tween.from = target.transform.localScale;
		tween.to = new Vector3(Get(args, "x"), Get(args, "y"), punch ? 0 : tween.from.z);
		tween.time = Get(args, "time");
		tween.delay = Get(args, "delay");
	}

	static float Get(Hashtable args, string key) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0;
	}

	void Update() {
		elapsed += Time.deltaTime;
		float t = Math.Clamp((elapsed - delay) / time, 0, 1);
		// Motion is linear and easetype is ignored, while iTween eases it; a punch here rises and
		// falls once instead of shaking.
		transform.localScale = punch ? from + to * (1 - Math.Abs(2 * t - 1)) : from + (to - from) * t;
		if (elapsed >= delay + time) {
			Destroy(this);
		}
	}
}
