// Stand-in for the Unity engine's Animator and legacy Animation. Clips are art and are not here;
// what they do to the game's logic is kept: parameters, speed, the state played, and the animation
// events that the scene registers per trigger or state (AddEvent), sent as messages after their delay.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }
	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

	public class RuntimeAnimatorController : Object { }

	public struct AnimatorStateInfo
	{
		internal string state;
		public float normalizedTime, length;
		public bool IsName(string name) { return state == name || state != null && state.EndsWith("." + name); }
	}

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
		public bool applyRootMotion;
		public AnimatorUpdateMode updateMode;
		public RuntimeAnimatorController runtimeAnimatorController;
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
		public void ResetTrigger(string name) { triggers.Remove(name); }
		public bool GetTrigger(string name) { return triggers.Contains(name); }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) ? (int)v : 0; }
		public void Play(string state) { Enter(state); }
		public void Play(string state, int layer) { Enter(state); }
		public void Play(string state, int layer, float normalizedTime) { Enter(state); }
		public void CrossFade(string state, float duration) { Enter(state); }
		public void StopPlayback() { }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { state = currentState, length = 1 }; }
	}

	public class AnimationEvent
	{
		public string functionName;
		public float time;
		internal object arg;
	}

	public class AnimationClip : Object
	{
		public float length = 1;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1, time, normalizedTime, length = 1, weight = 1;
		public WrapMode wrapMode;
		public AnimationClip clip;
	}

	public class Animation : Behaviour, System.Collections.IEnumerable
	{
		Dictionary<string, List<AnimationEvent>> events = new Dictionary<string, List<AnimationEvent>>();
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip;
		public WrapMode wrapMode;
		public bool playAutomatically = true;
		string playing;
		float playingUntil;

		/// <summary>Scene wiring: playing `clipName` sends `method` to this object after `delay` seconds.</summary>
		public void AddEvent(string clipName, string method, float delay, object arg = null)
		{
			Animator.AddTo(events, clipName, method, delay, arg);
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public System.Collections.IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }
		public bool Play() { return Play(clip != null ? clip.name : "Default"); }
		public bool Play(string name)
		{
			AnimationState s = this[name];
			playing = name;
			playingUntil = s.wrapMode == WrapMode.Loop || wrapMode == WrapMode.Loop ? float.MaxValue : Time.time + s.length / (s.speed != 0 ? System.Math.Abs(s.speed) : 1);
			Animator.Schedule(this, events, name, s.speed, false);
			return true;
		}
		public bool Play(string name, PlayMode mode) { return Play(name); }
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fade) { Play(name); }
		public void Stop() { playing = null; }
		public void Stop(string name) { if (playing == name) playing = null; }
		public bool isPlaying { get { return playing != null && Time.time < playingUntil; } }
		public bool IsPlaying(string name) { return playing == name && isPlaying; }
	}

	public enum PlayMode { StopSameLayer, StopAll }
}
