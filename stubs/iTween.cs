// Stand-in for iTween, the tween library: each tween is a component on the object it animates,
// moving its position, scale or rotation from where it is when the tween starts (the next frame)
// to the target over the frames, then sending "oncomplete". The keys are those the scripts of
// src/ pass; the stand-in has no time scale, so "ignoretimescale" changes nothing.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeInBounce }

	public enum LoopType { none, pingPong }

	string kind;
	Hashtable args;
	Vector3 from;
	Vector3 to;
	float duration;
	float elapsed;

	/// <summary>Pairs of a key and its value; keys are matched in lower case.</summary>
	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2) {
			table [((string)args [i]).ToLower ()] = args [i + 1];
		}
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		Launch (target, "move", args);
	}

	public static void MoveTo (GameObject target, Vector3 position, float time) {
		MoveTo (target, Hash ("x", position.x, "y", position.y, "z", position.z, "time", time));
	}

	public static void ScaleTo (GameObject target, Hashtable args) {
		Launch (target, "scale", args);
	}

	public static void ScaleTo (GameObject target, Vector3 scale, float time) {
		ScaleTo (target, Hash ("x", scale.x, "y", scale.y, "z", scale.z, "time", time));
	}

	public static void RotateTo (GameObject target, Hashtable args) {
		Launch (target, "rotate", args);
	}

	/// <summary>"amount" is in whole turns.</summary>
	public static void RotateBy (GameObject target, Hashtable args) {
		Launch (target, "rotateBy", args);
	}

	static void Launch (GameObject target, string kind, Hashtable args) {
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
	}

	void Start () {
		from = Value;
		to = kind == "rotateBy" ? from + (Vector3)args ["amount"] * 360 : new Vector3 (Get ("x", from.x), Get ("y", from.y), Get ("z", from.z));
		duration = args.ContainsKey ("speed") ? (to - from).magnitude / Get ("speed", 1) : Get ("time", 1);
	}

	float Get (string key, float otherwise) {
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	Vector3 Value {
		get { return kind == "move" ? transform.position : kind == "scale" ? transform.localScale : transform.eulerAngles; }
		set {
			if (kind == "move") {
				transform.position = value;
			} else if (kind == "scale") {
				transform.localScale = value;
			} else {
				transform.eulerAngles = value;
			}
		}
	}

	void Update () {
		elapsed += Time.deltaTime;
		float t = Math.Min (elapsed / duration, 1);
		Value = from + (to - from) * Ease (t);
		if (t < 1) {
			return;
		}
		if (LoopType.pingPong.Equals (args ["looptype"])) {
			Vector3 end = to;
			to = from;
			from = end;
			elapsed -= duration;
			return;
		}
		Destroy (this);
		if (args.ContainsKey ("oncomplete")) {
			((GameObject)(args ["oncompletetarget"] ?? gameObject)).SendMessage ((string)args ["oncomplete"]);
		}
	}

	/// <summary>Linear, or easeInBounce: the fall of a bouncing ball played backwards.</summary>
	float Ease (float t) {
		if (!EaseType.easeInBounce.Equals (args ["easetype"])) {
			return t;
		}
		float u = 1 - t;
		float bounce = u < 1 / 2.75f ? 7.5625f * u * u
			: u < 2 / 2.75f ? 7.5625f * (u -= 1.5f / 2.75f) * u + 0.75f
			: u < 2.5f / 2.75f ? 7.5625f * (u -= 2.25f / 2.75f) * u + 0.9375f
			: 7.5625f * (u -= 2.625f / 2.75f) * u + 0.984375f;
		return 1 - bounce;
	}
}
