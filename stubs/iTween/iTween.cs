// Stands in for the iTween tween library: moves, scales and rotates objects on the engine stand-in's frame loop.
using System;
using System.Collections;
using UnityEngine;

/// <summary>One running tween: a component on the object it moves. Its Update advances it each frame; at the
/// end it sets the final value, sends oncomplete and removes itself. Hash keys are read in any letter case.</summary>
public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only five curves; iTween defines many more.
	/// </summary>
	public enum EaseType
	{
		linear,
		easeInSine,
		easeOutCirc,
		easeOutCubic,
		easeOutExpo
	}

	enum Kind { move, scale, rotate }

	Kind kind;
	Hashtable args;
	bool isLocal;
	float delay, time, elapsed;
	EaseType ease = EaseType.easeOutExpo;
	bool running, stopped;
	Vector3 from, to;
	Vector3[] path;
	Vector3 rotateAmount;
	float speed;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable (args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo (GameObject target, Vector3 position, float time)
	{
		MoveTo (target, Hash ("position", position, "time", time));
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, Kind.move, args);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, Kind.scale, args);
	}

	/// <summary>Sets the scale at once and tweens back to the scale the object had.</summary>
	public static void ScaleFrom (GameObject target, Vector3 scale, float time)
	{
		Vector3 end = target.transform.localScale;
		target.transform.localScale = scale;
		Launch (target, Kind.scale, Hash ("scale", end, "time", time));
	}

	/// <summary>Turns by the given degrees ("x", "y", "z") from the current rotation.</summary>
	public static void RotateAdd (GameObject target, Hashtable args)
	{
		Launch (target, Kind.rotate, args);
	}

	/// <summary>Ends every tween on the object where it stands, without oncomplete.</summary>
	public static void Stop (GameObject target)
	{
		if (target == null) {
			return;
		}
		foreach (iTween tween in target.GetComponents<iTween> ()) {
			tween.Dispose ();
		}
	}

	static void Launch (GameObject target, Kind kind, Hashtable source)
	{
		Hashtable args = new Hashtable ();
		foreach (DictionaryEntry entry in source) {
			args[entry.Key.ToString ().ToLowerInvariant ()] = entry.Value;
		}
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
		tween.isLocal = args.ContainsKey ("islocal") && (bool)args["islocal"];
		tween.delay = GetFloat (args, "delay", 0f);
		tween.time = GetFloat (args, "time", 1f);
		tween.speed = GetFloat (args, "speed", 0f);
		// Only an EaseType value is read; an ease given by name as a string, which iTween accepts,
		// leaves easeOutExpo.
		if (args["easetype"] is EaseType) {
			tween.ease = (EaseType)args["easetype"];
		}
	}

	static float GetFloat (Hashtable args, string key, float fallback)
	{
		object value = args[key];
		return value == null ? fallback : Convert.ToSingle (value);
	}

	void Update ()
	{
		if (stopped) {
			return;
		}
		if (!running) {
			delay -= Time.deltaTime;
			if (delay > 0f) {
				return;
			}
			Begin ();
		}
		elapsed += Time.deltaTime;
		float t = time <= 0f ? 1f : Mathf.Clamp01 (elapsed / time);
		Apply (Ease (t));
		Send ("onupdate", "onupdatetarget", "onupdateparams");
		// Always ends once its time is up: looptype is not read here, and there is no onstart
		// call, unlike iTween.
		if (t >= 1f) {
			Dispose ();
			Send ("oncomplete", "oncompletetarget", "oncompleteparams");
		}
	}

	/// <summary>Reads the start values when the delay is over; a newer tween of the same kind replaces an older one.</summary>
	void Begin ()
	{
		running = true;
		foreach (iTween other in gameObject.GetComponents<iTween> ()) {
			if (other != this && other.running && !other.stopped && other.kind == kind) {
				other.Dispose ();
			}
		}
		Transform tr = transform;
		float distance = 0f;
		switch (kind) {
		case Kind.move:
			from = isLocal ? tr.localPosition : tr.position;
			Vector3[] points = args["path"] as Vector3[];
			if (points != null && points.Length > 0) {
				bool fromHere = !args.ContainsKey ("movetopath") || (bool)args["movetopath"];
				path = new Vector3[points.Length + (fromHere ? 1 : 0)];
				if (fromHere) {
					path[0] = from;
				}
				points.CopyTo (path, fromHere ? 1 : 0);
				for (int i = 1; i < path.Length; i++) {
					distance += Vector3.Distance (path[i - 1], path[i]);
				}
			} else {
				// Only the "position" key is read; iTween's single "x", "y" and "z" keys are
				// ignored, so without position the object stays put.
				to = args["position"] is Vector3 ? (Vector3)args["position"] : from;
				distance = Vector3.Distance (from, to);
			}
			break;
		case Kind.scale:
			from = tr.localScale;
			to = args["scale"] is Vector3 ? (Vector3)args["scale"] : from;
			distance = Vector3.Distance (from, to);
			break;
		case Kind.rotate:
			from = isLocal ? tr.localEulerAngles : tr.eulerAngles;
			// iTween also takes the turn as an "amount" Vector3; this stub reads only "x", "y" and
			// "z".
			rotateAmount = new Vector3 (GetFloat (args, "x", 0f), GetFloat (args, "y", 0f), GetFloat (args, "z", 0f));
			to = from + rotateAmount;
			distance = rotateAmount.magnitude;
			break;
		}
		if (speed > 0f) {
			time = distance / speed;
		}
	}

	void Apply (float e)
	{
		Transform tr = transform;
		switch (kind) {
		case Kind.move:
			Vector3 position = path != null ? PointOnPath (e) : Vector3.LerpUnclamped (from, to, e);
			if (isLocal) {
				tr.localPosition = position;
			} else {
				tr.position = position;
			}
			break;
		case Kind.scale:
			tr.localScale = Vector3.LerpUnclamped (from, to, e);
			break;
		case Kind.rotate:
			Vector3 angles = Vector3.LerpUnclamped (from, to, e);
			if (isLocal) {
				tr.localEulerAngles = angles;
			} else {
				tr.eulerAngles = angles;
			}
			break;
		}
	}

	// straight segments, each taking its share of the way by length
	Vector3 PointOnPath (float e)
	{
		// iTween bends the path into a curve through the points; here the object follows the
		// straight lines between them.
		if (path.Length == 1 || e <= 0f) {
			return path[0];
		}
		float total = 0f;
		for (int i = 1; i < path.Length; i++) {
			total += Vector3.Distance (path[i - 1], path[i]);
		}
		float left = e * total;
		for (int i = 1; i < path.Length; i++) {
			float length = Vector3.Distance (path[i - 1], path[i]);
			if (left <= length && length > 0f) {
				return Vector3.LerpUnclamped (path[i - 1], path[i], left / length);
			}
			left -= length;
		}
		return path[path.Length - 1];
	}

	float Ease (float t)
	{
		switch (ease) {
		case EaseType.linear:
			return t;
		case EaseType.easeInSine:
			return 1f - (float)Math.Cos (t * Math.PI / 2);
		case EaseType.easeOutCirc:
			return (float)Math.Sqrt (1 - (t - 1) * (t - 1));
		case EaseType.easeOutCubic:
			return 1f - (1f - t) * (1f - t) * (1f - t);
		default:
			return t >= 1f ? 1f : 1f - (float)Math.Pow (2, -10 * t);
		}
	}

	void Send (string methodKey, string targetKey, string paramsKey)
	{
		string method = args[methodKey] as string;
		if (string.IsNullOrEmpty (method)) {
			return;
		}
		GameObject target = args[targetKey] as GameObject;
		if (target == null) {
			target = gameObject;
		}
		if (args.ContainsKey (paramsKey)) {
			target.SendMessage (method, args[paramsKey], SendMessageOptions.DontRequireReceiver);
		} else {
			target.SendMessage (method, SendMessageOptions.DontRequireReceiver);
		}
	}

	void Dispose ()
	{
		stopped = true;
		Destroy (this);
	}
}
