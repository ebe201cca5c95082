// A plain stand-in for the iTween tweening library: only the members that AutoMoveAndRotate calls.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { easeInSine }

	Vector3 from, to;
	float time, elapsed;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	// Turns the object's eulerAngles to x/y/z over "time" seconds, eased in by a sine.
	public static void RotateTo (GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.eulerAngles;
		tween.to = new Vector3(Convert.ToSingle(args["x"]), Convert.ToSingle(args["y"]), Convert.ToSingle(args["z"]));
		tween.time = Convert.ToSingle(args["time"]);
	}

	void Update () {
		elapsed = Math.Min(elapsed + Time.deltaTime, time);
		float eased = 1f - (float)Math.Cos(elapsed / time * Math.PI / 2);
		transform.eulerAngles = from * (1f - eased) + to * eased;
		if (elapsed >= time) enabled = false;
	}
}
