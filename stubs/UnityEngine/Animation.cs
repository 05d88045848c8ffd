// Stand-in for the Unity engine's Animator and legacy Animation. Clips are art and are not here;
// what they do to the game's logic is kept: parameters, speed, the state played, and the animation
// events that the scene registers per trigger or state (AddEvent), sent as messages after their delay.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AnimatorUpdateMode { Normal, UnscaledTime }

	public class Animator : Behaviour
	{
		class Pending { public Behaviour owner; public string method, loop; public object arg; public float due; public bool unscaled; }
		static List<Pending> pending = new List<Pending>();
		internal static void Reset() { pending.Clear(); }

		Dictionary<string, List<AnimationEvent>> events = new Dictionary<string, List<AnimationEvent>>();
		Dictionary<string, float> loops = new Dictionary<string, float>();
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		HashSet<string> triggers = new HashSet<string>();
		public float speed = 1;
		public AnimatorUpdateMode updateMode;
		public string currentState;

		/// <summary>Scene wiring: after `trigger` (a trigger set or a state played), `method` is sent to this object after `delay` seconds, with `arg` if given. A null method marks a state without events.</summary>
		public void AddEvent(string trigger, string method, float delay, object arg = null)
		{
			AddTo(events, trigger, method, delay, arg);
		}

		internal static void AddTo(Dictionary<string, List<AnimationEvent>> events, string trigger, string method, float delay, object arg)
		{
			if (!events.ContainsKey(trigger)) events[trigger] = new List<AnimationEvent>();
			if (method != null) events[trigger].Add(new AnimationEvent { functionName = method, time = delay, arg = arg });
		}

		/// <summary>Scene wiring: a looping state, whose events come again every `length` seconds until
		/// another state or trigger with events is entered.</summary>
		public void AddLoop(string state, float length)
		{
			AddEvent(state, null, 0);
			loops[state] = length;
		}

		internal static void Schedule(Behaviour owner, Dictionary<string, List<AnimationEvent>> events, string name, float speed, bool unscaled, float loop = 0)
		{
			List<AnimationEvent> list;
			if (!events.TryGetValue(name, out list)) return;
			pending.RemoveAll(p => p.owner == (object)owner);
			float now = unscaled ? Time.realtimeSinceStartup : Time.time;
			foreach (AnimationEvent e in list)
				pending.Add(new Pending { owner = owner, method = e.functionName, arg = e.arg, due = now + e.time / (speed > 0 ? speed : 1), unscaled = unscaled });
			if (loop > 0) pending.Add(new Pending { owner = owner, loop = name, due = now + loop / (speed > 0 ? speed : 1), unscaled = unscaled });
		}

		internal static void RunEvents()
		{
			foreach (Pending p in pending.ToArray())
			{
				if (p.owner.destroyed) { pending.Remove(p); continue; }
				if ((p.unscaled ? Time.realtimeSinceStartup : Time.time) < p.due || !p.owner.enabled || !p.owner.gameObject.activeInHierarchy) continue;
				if (!pending.Remove(p)) continue;
				if (p.loop != null) ((Animator)p.owner).Enter(p.loop);
				else p.owner.gameObject.SendMessage(p.method, p.arg, SendMessageOptions.DontRequireReceiver);
			}
		}

		void Enter(string name)
		{
			currentState = name;
			float loop;
			loops.TryGetValue(name, out loop);
			Schedule(this, events, name, speed, updateMode == AnimatorUpdateMode.UnscaledTime, loop);
		}

		public void SetTrigger(string name) { triggers.Add(name); Enter(name); }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public void Play(string state) { Enter(state); }
		public void StopPlayback() { }
	}

	public class AnimationEvent
	{
		public string functionName;
		public float time;
		internal object arg;
	}

	public class Animation : Behaviour
	{
		/// <summary>The clip played last: clips are art and are not here.</summary>
		public string playing;
		public bool Play(string name) { playing = name; return true; }
	}
}
