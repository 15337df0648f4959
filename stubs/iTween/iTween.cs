// Stand-in for the iTween plug-in: iTween, a component that tweens its object's position, scale, rotation or
// audio over "time" seconds after "delay", then sends "oncomplete" (with "oncompleteparams") to
// "oncompletetarget", else to the tweened object. Argument names are matched without regard to case.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		spring,
		easeInQuad,
		easeInCubic,
		easeOutCubic,
		easeInQuint,
		easeOutQuint,
		easeOutExpo,
		easeInOutExpo,
		easeInCirc,
		easeOutCirc,
		easeInOutCirc,
		easeOutElastic,
		easeInOutElastic
	}

	public enum LoopType
	{
		none,
		pingPong
	}

	string type; // move, scale, rotate, shake or audio
	Hashtable args;
	float time;
	float delay;
	float elapsed;
	bool running;
	Vector3 from;
	Vector3 to;
	Vector3[] path; // from, then the nodes of "path"
	AudioSource audioSource;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }

	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }

	// shows "scale" at once, then tweens back to the scale the object had
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Vector3 scale = target.transform.localScale;
		target.transform.localScale = (Vector3)args["scale"];
		args["scale"] = scale;
		Launch(target, args, "scale");
	}

	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate"); }

	// shakes the position by up to amount, fading out over time, then puts it back
	public static void ShakePosition(GameObject target, Vector3 amount, float time)
	{
		Launch(target, Hash("amount", amount, "time", time, "easetype", EaseType.linear), "shake");
	}

	// tweens the object's AudioSource volume and pitch
	public static void AudioTo(GameObject target, float volume, float pitch, float time)
	{
		Launch(target, Hash("volume", volume, "pitch", pitch, "time", time), "audio");
	}

	public static void Stop(GameObject target) { Stop(target, "", false); }

	public static void Stop(GameObject target, bool includechildren) { Stop(target, "", includechildren); }

	// stops the tweens whose type starts with type ("mov" stops moves), without their callbacks
	public static void Stop(GameObject target, string type, bool includechildren)
	{
		foreach (iTween tween in target.GetComponentsInChildren<iTween>(true))
		{
			if ((includechildren || tween.gameObject == target) && tween.type.StartsWith(type, StringComparison.OrdinalIgnoreCase))
				tween.Dispose();
		}
	}

	static void Launch(GameObject target, Hashtable args, string type)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.args = args;
		tween.time = Float("time", 1f, args);
		tween.delay = Float("delay", 0f, args);
	}

	static float Float(string key, float value, Hashtable args)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : value;
	}

	bool IsLocal { get { return Equals(args["islocal"], true); } }

	// the target value: args[key] if given, else start, with "x", "y", "z" put over it
	Vector3 Target(string key, Vector3 start)
	{
		Vector3 v = args.Contains(key) ? (Vector3)args[key] : start;
		return new Vector3(Float("x", v.x, args), Float("y", v.y, args), Float("z", v.z, args));
	}

	void Dispose()
	{
		running = false;
		enabled = false;
		Destroy(this);
	}

	void Update()
	{
		if (!running)
		{
			delay -= Time.deltaTime;
			if (delay > 0f)
				return;
			Begin();
		}
		elapsed += Time.deltaTime;
		if (elapsed < time)
		{
			Apply(Ease(elapsed / time));
			return;
		}
		Apply(1f);
		if (Equals(args["looptype"], LoopType.pingPong))
		{
			Vector3 v = from;
			from = to;
			to = v;
			elapsed = 0f;
			return;
		}
		Dispose();
		string method = args["oncomplete"] as string;
		if (method != null)
			(args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(method, args["oncompleteparams"]);
	}

	// takes the start values, and stops any other running tween of the same type on this object
	void Begin()
	{
		running = true;
		Transform t = transform;
		switch (type)
		{
			case "move":
				from = IsLocal ? t.localPosition : t.position;
				to = Target("position", from);
				Vector3[] nodes = args["path"] as Vector3[];
				if (nodes != null)
				{
					path = new Vector3[nodes.Length + 1];
					path[0] = from;
					nodes.CopyTo(path, 1);
				}
				break;
			case "scale":
				from = t.localScale;
				to = Target("scale", from);
				break;
			case "rotate":
				from = IsLocal ? t.localEulerAngles : t.eulerAngles;
				to = Target("rotation", from);
				to = from + new Vector3(Turn(to.x - from.x), Turn(to.y - from.y), Turn(to.z - from.z));
				break;
			case "shake":
				from = IsLocal ? t.localPosition : t.position;
				to = (Vector3)args["amount"];
				break;
			case "audio":
				audioSource = GetComponent<AudioSource>();
				from = new Vector3(audioSource.volume, audioSource.pitch, 0f);
				to = new Vector3(Float("volume", from.x, args), Float("pitch", from.y, args), 0f);
				break;
		}
		foreach (iTween other in GetComponentsInChildren<iTween>(true))
		{
			if (other != this && other.gameObject == gameObject && other.running && other.type == type)
				other.Dispose();
		}
	}

	// the shorter way round: an angle difference brought into -180..180
	static float Turn(float degrees)
	{
		degrees %= 360f;
		return degrees > 180f ? degrees - 360f : (degrees < -180f ? degrees + 360f : degrees);
	}

	// puts the values at eased progress e (0 start, 1 end; elastic curves pass beyond)
	void Apply(float e)
	{
		Transform t = transform;
		Vector3 v = from + (to - from) * e;
		switch (type)
		{
			case "move":
				if (path != null)
					v = PathPoint(e);
				if (IsLocal)
					t.localPosition = v;
				else
					t.position = v;
				if (args.Contains("looktarget"))
					t.LookAt((Vector3)args["looktarget"]);
				break;
			case "scale":
				t.localScale = v;
				break;
			case "rotate":
				if (IsLocal)
					t.localEulerAngles = v;
				else
					t.eulerAngles = v;
				break;
			case "shake":
				Vector3 r = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
				v = from + Vector3.Scale(r, to) * (1f - e);
				if (IsLocal)
					t.localPosition = v;
				else
					t.position = v;
				break;
			case "audio":
				audioSource.volume = v.x;
				audioSource.pitch = v.y;
				break;
		}
	}

	// the point at fraction e of the path's length, going straight from node to node
	Vector3 PathPoint(float e)
	{
		float length = 0f;
		for (int i = 1; i < path.Length; i++)
			length += Vector3.Distance(path[i - 1], path[i]);
		float left = Mathf.Clamp01(e) * length;
		for (int i = 1; i < path.Length; i++)
		{
			float segment = Vector3.Distance(path[i - 1], path[i]);
			if (left <= segment && segment > 0f)
				return path[i - 1] + (path[i] - path[i - 1]) * (left / segment);
			left -= segment;
		}
		return path[path.Length - 1];
	}

	float Ease(float t)
	{
		EaseType ease = args.Contains("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutExpo;
		float u = 1f - t;
		switch (ease)
		{
			case EaseType.linear: return t;
			case EaseType.spring: return 1f - u * u * (float)Math.Cos(t * 3f * Math.PI);
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeOutCubic: return 1f - u * u * u;
			case EaseType.easeInQuint: return t * t * t * t * t;
			case EaseType.easeOutQuint: return 1f - u * u * u * u * u;
			case EaseType.easeOutExpo: return 1f - (float)Math.Pow(2, -10 * t);
			case EaseType.easeInOutExpo:
				return t < 0.5f ? 0.5f * (float)Math.Pow(2, 20 * t - 10) : 1f - 0.5f * (float)Math.Pow(2, 10 - 20 * t);
			case EaseType.easeInCirc: return 1f - (float)Math.Sqrt(1f - t * t);
			case EaseType.easeOutCirc: return (float)Math.Sqrt(1f - u * u);
			case EaseType.easeInOutCirc:
				return t < 0.5f ? 0.5f * (1f - (float)Math.Sqrt(1f - 4f * t * t)) : 0.5f * (1f + (float)Math.Sqrt(1f - 4f * u * u));
			case EaseType.easeOutElastic:
				return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3)) + 1f;
			default: // easeInOutElastic: swings past both ends, period 0.45 of the half-time
				float h = 2f * t - 1f, wave = (float)Math.Sin((h - 0.1125) * 2 * Math.PI / 0.45);
				return h < 0f ? -0.5f * (float)Math.Pow(2, 10 * h) * wave : 0.5f * (float)Math.Pow(2, -10 * h) * wave + 1f;
		}
	}
}
