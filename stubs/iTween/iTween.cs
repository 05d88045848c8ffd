// Stand-in for iTween: MoveTo, MoveBy, RotateTo, RotateBy, Stop and Hash. Tweens run for real each
// frame after LateUpdate, in scaled time, and send oncomplete to oncompletetarget at their end.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class iTween
{
	enum Kind { MoveTo, MoveBy, RotateTo, RotateBy }

	class Tween
	{
		public GameObject target;
		public Kind kind;
		public Hashtable args;
		public float startAt, duration, elapsed;
		public bool running, local;
		public Vector3 from, to, applied;
		public string ease, loop;
	}

	static List<Tween> tweens = new List<Tween>();

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject target, Hashtable args) { Add(target, Kind.MoveTo, args); }
	/// <summary>Moves by x, y, z in the object's own space.</summary>
	public static void MoveBy(GameObject target, Hashtable args) { Add(target, Kind.MoveBy, args); }
	/// <summary>Turns to the euler angles x, y, z (world, or local with islocal); missing axes stay.</summary>
	public static void RotateTo(GameObject target, Hashtable args) { Add(target, Kind.RotateTo, args); }
	/// <summary>Turns by x, y, z full turns (times 360 degrees) about the object's own axes.</summary>
	public static void RotateBy(GameObject target, Hashtable args) { Add(target, Kind.RotateBy, args); }

	/// <summary>Stops every tween, without oncomplete.</summary>
	public static void Stop() { tweens.Clear(); }
	/// <summary>Stops the tweens of one object, without oncomplete.</summary>
	public static void Stop(GameObject target) { tweens.RemoveAll(t => t.target == target); }

	static void Add(GameObject target, Kind kind, Hashtable args)
	{
		if (target == null) return;
		Tween t = new Tween { target = target, kind = kind, args = new Hashtable() };
		foreach (DictionaryEntry e in args) t.args[e.Key.ToString().ToLowerInvariant()] = e.Value;
		t.startAt = Time.time + Number(t.args, "delay", 0);
		t.local = t.args["islocal"] is bool && (bool)t.args["islocal"];
		t.ease = t.args.ContainsKey("easetype") ? t.args["easetype"].ToString().ToLowerInvariant() : "easeoutexpo";
		t.loop = t.args.ContainsKey("looptype") ? t.args["looptype"].ToString().ToLowerInvariant() : "none";
		tweens.Add(t);
		Engine.LateFrame -= Tick;
		Engine.LateFrame += Tick;
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	static Vector3 Axes(Hashtable args, Vector3 otherwise)
	{
		return new Vector3(Number(args, "x", otherwise.x), Number(args, "y", otherwise.y), Number(args, "z", otherwise.z));
	}

	static float Shortest(float from, float to)
	{
		float d = Mathf.Repeat(to - from, 360);
		return from + (d > 180 ? d - 360 : d);
	}

	// Takes the start pose once the delay is over. A tween identical to one already running on
	// the same object is dropped, so a call repeated every frame does not stack.
	static bool Begin(Tween t)
	{
		foreach (Tween other in tweens)
			if (other != t && other.running && other.target == t.target && other.kind == t.kind && Same(other.args, t.args)) return false;
		Transform tr = t.target.transform;
		switch (t.kind)
		{
		case Kind.MoveTo:
			t.from = t.local ? tr.localPosition : tr.position;
			t.to = Axes(t.args, t.args["position"] is Vector3 ? (Vector3)t.args["position"] : t.from);
			break;
		case Kind.MoveBy:
			t.to = Axes(t.args, Vector3.zero);
			break;
		case Kind.RotateTo:
			t.from = t.local ? tr.localEulerAngles : tr.eulerAngles;
			t.to = Axes(t.args, t.from);
			t.to = new Vector3(Shortest(t.from.x, t.to.x), Shortest(t.from.y, t.to.y), Shortest(t.from.z, t.to.z));
			break;
		case Kind.RotateBy:
			t.to = Axes(t.args, Vector3.zero) * 360;
			break;
		}
		if (t.args.ContainsKey("speed")) t.duration = (t.to - t.from).magnitude / Number(t.args, "speed", 1);
		else t.duration = Number(t.args, "time", 1);
		t.running = true;
		return true;
	}

	static bool Same(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry e in a)
			if (!b.ContainsKey(e.Key) || !Equals(e.Value, b[e.Key])) return false;
		return true;
	}

	static void Tick()
	{
		foreach (Tween t in tweens.ToArray())
		{
			if (!tweens.Contains(t)) continue;
			if (t.target == null) { tweens.Remove(t); continue; }
			if (!t.target.activeInHierarchy) continue;
			if (t.running) t.elapsed += Time.deltaTime;
			else if (Time.time < t.startAt) continue;
			else if (!Begin(t)) { tweens.Remove(t); continue; }
			Step(t);
		}
	}

	static void Step(Tween t)
	{
		float p = t.duration > 0 ? t.elapsed / t.duration : 1;
		bool done = false;
		if (t.duration <= 0) done = true;
		else if (t.loop == "loop") p -= Mathf.Floor(p);
		else if (t.loop == "pingpong") p = Mathf.PingPong(p, 1);
		else if (p >= 1) done = true;
		Apply(t, done ? 1 : Ease(t.ease, p));
		if (!done) return;
		tweens.Remove(t);
		string method = t.args["oncomplete"] as string;
		GameObject receiver = t.args["oncompletetarget"] as GameObject ?? t.target;
		if (method != null && receiver != null) receiver.SendMessage(method, SendMessageOptions.DontRequireReceiver);
	}

	static void Apply(Tween t, float f)
	{
		Vector3 v = t.from + (t.to - t.from) * f;
		Transform tr = t.target.transform;
		switch (t.kind)
		{
		case Kind.MoveTo:
			if (t.local) tr.localPosition = v; else tr.position = v;
			break;
		case Kind.MoveBy:
			tr.Translate(v - t.applied, Space.Self);
			break;
		case Kind.RotateTo:
			if (t.local) tr.localEulerAngles = v; else tr.eulerAngles = v;
			break;
		case Kind.RotateBy:
			tr.Rotate(v - t.applied, Space.Self);
			break;
		}
		t.applied = v;
	}

	// Share of the way at time share p; iTween's default curve is easeOutExpo.
	static float Ease(string ease, float p)
	{
		switch (ease)
		{
		case "linear": return p;
		case "easeinoutsine": return 0.5f - 0.5f * Mathf.Cos(Mathf.PI * p);
		case "easeinexpo": return p <= 0 ? 0 : Mathf.Pow(2, 10 * (p - 1));
		case "easeinsine": return 1 - Mathf.Cos(p * Mathf.PI / 2);
		case "easeoutsine": return Mathf.Sin(p * Mathf.PI / 2);
		case "spring": return 1 - Mathf.Pow(1 - p, 4) * Mathf.Cos(2.5f * Mathf.PI * p);
		default: return p >= 1 ? 1 : 1 - Mathf.Pow(2, -10 * p);
		}
	}
}
