// Stand-in for the outside iTween tweening library: MoveTo, RotateBy and PunchScale animate an
// object over time in the frame loop, each through a component that removes itself when done.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	private enum Kind { Move, Rotate, PunchScale }

	private Kind kind;
	private float time;
	private float elapsed;
	private bool stopped;
	// Move: start and end position. Rotate: start euler angles and the amount. PunchScale: original
	// scale and the amount.
	private Vector3 from;
	private Vector3 to;
	private bool hasLookPoint;
	private Vector3 lookPoint;
	private Transform lookTransform;
	// "x", "y" or "z": looking turns the object about that axis only.
	private string lookAxis;

	/// <summary>
	/// Reads "position" (Vector3), "time" (int or float), the optional "looktarget" (Vector3 or
	/// Transform) and "axis" (the one axis looking may turn about); other keys are ignored.
	/// </summary>
	public static void MoveTo (GameObject target, Hashtable args) {
		iTween tween = BeginMove (target, (Vector3)args ["position"], System.Convert.ToSingle (args ["time"]));
		object look = args ["looktarget"];
		if (look is Transform) {
			tween.lookTransform = (Transform)look;
		} else if (look is Vector3) {
			tween.hasLookPoint = true;
			tween.lookPoint = (Vector3)look;
		}
		tween.lookAxis = args ["axis"] as string;
	}

	public static void MoveTo (GameObject target, Vector3 position, float time) {
		BeginMove (target, position, time);
	}

	private static iTween BeginMove (GameObject target, Vector3 position, float time) {
		iTween tween = Begin (target, Kind.Move, time);
		tween.from = target.transform.position;
		tween.to = position;
		return tween;
	}

	/// <summary>
	/// Adds amount (degrees) to the local euler angles over time.
	/// </summary>
	public static void RotateBy (GameObject target, Vector3 amount, float time) {
		iTween tween = Begin (target, Kind.Rotate, time);
		tween.from = target.transform.localEulerAngles;
		tween.to = amount;
	}

	/// <summary>
	/// Swells the local scale by amount and brings it back to the original by the end.
	/// </summary>
	public static void PunchScale (GameObject target, Vector3 amount, float time) {
		iTween tween = Begin (target, Kind.PunchScale, time);
		tween.from = target.transform.localScale;
		tween.to = amount;
	}

	// A new tween of a kind replaces the running one of that kind on the same object.
	private static iTween Begin (GameObject target, Kind kind, float time) {
		foreach (iTween running in target.GetComponentsInChildren<iTween> ()) {
			if (running.gameObject == target && running.kind == kind && !running.stopped) {
				running.Finish (false);
			}
		}
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.time = time;
		return tween;
	}

	void Update () {
		if (stopped) {
			return;
		}
		elapsed += Time.deltaTime;
		float t = time > 0f ? Mathf.Clamp01 (elapsed / time) : 1f;
		if (kind == Kind.Move) {
			transform.position = from + (to - from) * t;
			Vector3 before = transform.eulerAngles;
			if (lookTransform != null) {
				transform.LookAt (lookTransform);
			} else if (hasLookPoint && Vector3.Distance (lookPoint, transform.position) > 0.001f) {
				transform.LookAt (lookPoint);
			}
			keepAxis (before);
		} else if (kind == Kind.Rotate) {
			transform.localEulerAngles = from + to * t;
		} else {
			transform.localScale = from + to * Mathf.Sin (Mathf.PI * t);
		}
		if (t >= 1f) {
			Finish (true);
		}
	}

	// With an "axis", only that angle of the look is taken; the others stay as they were.
	private void keepAxis (Vector3 before) {
		Vector3 look = transform.eulerAngles;
		if (lookAxis == "x") {
			transform.eulerAngles = new Vector3 (look.x, before.y, before.z);
		} else if (lookAxis == "y") {
			transform.eulerAngles = new Vector3 (before.x, look.y, before.z);
		} else if (lookAxis == "z") {
			transform.eulerAngles = new Vector3 (before.x, before.y, look.z);
		}
	}

	private void Finish (bool completed) {
		// A punch always leaves the original scale, also when a new punch cuts it short.
		if (kind == Kind.PunchScale) {
			transform.localScale = from;
		}
		stopped = true;
		Destroy (this);
	}
}
