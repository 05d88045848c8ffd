// Stand-in for the Unity engine's player loop: object registry, lifecycle messages, coroutines,
// Invoke, scene loading, Instantiate and Destroy. The start (host/) and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		static List<GameObject> objects = new List<GameObject>();
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<InvokeEntry> invokes = new List<InvokeEntry>();
		static List<Object> pendingDestroy = new List<Object>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string pendingScene;
		static AsyncOperation pendingOperation;
		static int suspendAwake;
		static Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
		// Per-frame work of the plug-in stand-ins (tweens, path movers), run after LateUpdate.
		internal static event Action LateFrame;
		public static bool quitRequested;

		class InvokeEntry { public MonoBehaviour target; public string method; public float due, repeat; }

		public static void Reset()
		{
			// everything is unloaded as a scene is, so scripts unhook what they hooked
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parentTransform == null) DestroyNow(go);
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear();
			pendingDestroy.Clear(); scenes.Clear();
			pendingScene = null; pendingOperation = null; suspendAwake = 0;
			LateFrame = null; quitRequested = false;
			Time.Reset(); Input.Clear(); Physics.Reset(); Animator.Reset(); AudioListener.Reset(); Social.Reset();
			Application.loadedLevelName = ""; PlayerPrefs.Reload();
		}

		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

		/// <summary>Loads a scene at once, as the player does with the first scene.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parentTransform == null && !go.keepOnLoad) DestroyNow(go);
			Application.loadedLevelName = name;
			Build(scenes[name]);
		}

		/// <summary>Runs a builder with Awake held back, then wakes what it made, as a scene load does.</summary>
		public static void Build(Action builder)
		{
			int first = objects.Count;
			suspendAwake++;
			try { builder(); }
			finally { suspendAwake--; }
			foreach (GameObject go in objects.GetRange(first, objects.Count - first))
				if (go.transform.parentTransform == null) Wake(go);
		}

		public static IEnumerable<GameObject> AllObjects()
		{
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed) yield return go;
		}
		public static IEnumerable<Component> AllComponents()
		{
			foreach (GameObject go in AllObjects())
				foreach (Component c in go.components.ToArray()) if (!c.destroyed) yield return c;
		}

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static void ComponentAdded(Component c)
		{
			if (c is Collider) Physics.Added((Collider)c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			behaviours.Add(mb);
			if (suspendAwake == 0 && c.gameObject.activeInHierarchy) WakeBehaviour(mb);
		}

		static void WakeBehaviour(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (mb.enabledFlag && !mb.onEnableCalled && !mb.destroyed && mb.gameObject.activeInHierarchy)
			{
				mb.onEnableCalled = true;
				Call(mb, "OnEnable");
			}
		}

		// Awake and OnEnable for every script of an object tree that is active.
		static void Wake(GameObject go)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed && go.activeInHierarchy) WakeBehaviour((MonoBehaviour)c);
			foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		static void Sleep(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				StopCoroutines(mb, null, null);
				if (mb.onEnableCalled)
				{
					mb.onEnableCalled = false;
					Call(mb, "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelfFlag) Sleep(child.gameObject);
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			if (suspendAwake > 0) return;
			if (nowActive) Wake(go);
			else Sleep(go);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || suspendAwake > 0 || !mb.gameObject.activeInHierarchy || !mb.awoken) return;
			if (mb.enabledFlag && !mb.onEnableCalled) { mb.onEnableCalled = true; Call(mb, "OnEnable"); }
			else if (!mb.enabledFlag && mb.onEnableCalled) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }
		}

		// ---- messages ----

		public static MethodInfo FindMethod(Type type, string name, int args = -1)
		{
			(Type, string, int) key = (type, name, args);
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.GetParameters().Length > 1) continue;
					if (args >= 0 && m.GetParameters().Length != args && found != null) continue;
					found = m;
					if (args < 0 || m.GetParameters().Length == args) break;
				}
				if (found != null) break;
			}
			methodCache[key] = found;
			return found;
		}

		/// <summary>Calls a message on one script; false when it has no such method.</summary>
		internal static bool Call(MonoBehaviour mb, string name, object arg = null, bool hasArg = false)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, hasArg ? 1 : 0);
			if (m == null) return false;
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { arg };
			try
			{
				object result = m.Invoke(m.IsStatic ? null : mb, args);
				if (result is IEnumerator && mb.gameObject.activeInHierarchy) StartCoroutine(mb, (IEnumerator)result, name);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException ?? e); }
			catch (ArgumentException e) { LogException(e); }
			return true;
		}

		internal static bool Send(GameObject go, string method, object arg)
		{
			if (!go.activeInHierarchy) return false;
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed && Call(mb, method, arg, arg != null)) received = true;
			}
			return received;
		}

		/// <summary>A message to every enabled script on active objects (OnApplicationPause, OnApplicationQuit).</summary>
		public static void SendToAll(string method, object arg = null)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.enabledFlag && mb.gameObject.activeInHierarchy) Call(mb, method, arg, arg != null);
		}

		public static void LogException(Exception e)
		{
			string where = "";
			if (e.StackTrace != null)
				foreach (string line in e.StackTrace.Split('\n'))
					if (!line.Contains("System.") && line.Trim().Length > 0) { where = " " + line.Trim(); break; }
			// Only the type, the message and the first stack line outside System are printed,
			// while Unity logs the whole stack trace.
			Debug.LogError(e.GetType().Name + ": " + e.Message + where);
		}

		// ---- coroutines and Invoke ----

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if (!mb.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { routine = routine, methodName = name, owner = mb };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			co.waitingOn = null;
			co.lastFrame = Time.frameCount;
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { LogException(e); co.done = true; break; }
				if (!moved)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				if (y is Coroutine && ((Coroutine)y).done) continue;
				if (y is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				co.waitingOn = y;
				return;
			}
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			object w = co.waitingOn;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || co.lastFrame == Time.frameCount) return false;
			if (w is WaitForSeconds) return Time.time >= co.resumeAt;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is WWW) return ((WWW)w).isDone;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!co.done && (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)) co.done = true;
				if (!co.done && Ready(co, endOfFrame)) Advance(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void StopCoroutines(MonoBehaviour mb, string name, IEnumerator routine)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == (object)mb && (name == null && routine == null || name != null && co.methodName == name || routine != null && co.routine == routine))
					co.done = true;
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
		{
			invokes.Add(new InvokeEntry { target = mb, method = method, due = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string method)
		{
			invokes.RemoveAll(i => i.target == (object)mb && (method == null || i.method == method));
		}
		static void RunInvokes()
		{
			foreach (InvokeEntry i in invokes.ToArray())
			{
				if (i.target.destroyed) { invokes.Remove(i); continue; }
				if (Time.time < i.due || !invokes.Contains(i)) continue;
				if (i.repeat > 0) i.due += i.repeat;
				else invokes.Remove(i);
				if (!Call(i.target, i.method)) Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
			}
		}

		// ---- the frame ----

		public static void Frame()
		{
			Time.Advance();
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.started && mb.awoken && Live(mb))
				{
					mb.started = true;
					Call(mb, "Start");
				}
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && Live(mb)) Call(mb, "Update");
			RunCoroutines(false);
			RunInvokes();
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && Live(mb)) Call(mb, "LateUpdate");
			if (LateFrame != null) LateFrame();
			// Animation events fire after LateUpdate here, while Unity runs its animation update,
			// and these events with it, after Update and before LateUpdate.
			Animator.RunEvents();
			GUI.labels.Clear();
			// OnGUI runs once per frame here, while Unity calls it at least twice a frame, for
			// layout and repaint, and once more for each input event.
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && Live(mb)) Call(mb, "OnGUI");
			RunCoroutines(true);
			// Trigger messages are sent at the end of the frame, after OnGUI, while Unity sends
			// them in its physics step, which comes before Update.
			Physics.CheckTriggers();
			foreach (Object o in pendingDestroy.ToArray()) Destroy(o, true);
			pendingDestroy.Clear();
			behaviours.RemoveAll(b => b.destroyed);
			objects.RemoveAll(o => o.destroyed);
			Input.Clear();
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadScene(name);
				if (pendingOperation != null) { pendingOperation.isDone = true; pendingOperation.progress = 1; pendingOperation = null; }
			}
		}

		static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabledFlag && mb.gameObject.activeInHierarchy; }

		public static void Wait(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames && !quitRequested; i++) Frame();
		}

		internal static AsyncOperation RequestLoad(string name)
		{
			if (!scenes.ContainsKey(name))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			pendingScene = name;
			// The load then happens whole at the end of the current frame, and the operation turns
			// done with progress 1 in one step, while Unity's asynchronous load spreads over later
			// frames and reports progress along the way.
			pendingOperation = new AsyncOperation();
			return pendingOperation;
		}

		// ---- Destroy and Instantiate ----

		internal static void Destroy(Object obj, bool now)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (!now) { if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj); return; }
			GameObject go = obj as GameObject;
			Component c = obj as Component;
			if (go != null) DestroyNow(go);
			else if (c is Transform) DestroyNow(c.gameObject);
			else if (c != null)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null)
				{
					if (mb.onEnableCalled) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }
					if (mb.awoken) Call(mb, "OnDestroy");
					StopCoroutines(mb, null, null);
					CancelInvoke(mb, null);
				}
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				Physics.Changed();
			}
			else obj.destroyed = true;
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			if (go.activeInHierarchy) Sleep(go);
			CallDestroy(go);
			if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
			MarkDestroyed(go);
		}

		static void CallDestroy(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) continue;
				if (mb.awoken) Call(mb, "OnDestroy");
				StopCoroutines(mb, null, null);
				CancelInvoke(mb, null);
			}
			foreach (Transform child in go.transform.children.ToArray()) CallDestroy(child.gameObject);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			Physics.Changed();
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			// Only a GameObject or a Component can be cloned here; any other Object, such as a
			// material, fails the cast, while Unity's Instantiate copies any Object.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			suspendAwake++;
			GameObject copy;
			try
			{
				copy = CloneTree(source, null, map);
				foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
					if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			}
			finally { suspendAwake--; }
			copy.name = source.name + "(Clone)";
			copy.transform.position = position ?? source.transform.position;
			copy.transform.rotation = rotation ?? source.transform.rotation;
			copy.transform.localScale = source.transform.lossyScale;
			Wake(copy);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag; copy.layer = source.layer; copy.activeSelfFlag = source.activeSelfFlag;
			map[source] = copy;
			Transform t = copy.transform, s = source.transform;
			map[s] = t;
			if (parent != null) { t.parentTransform = parent; parent.children.Add(t); }
			t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.owner = copy;
				if (c is Behaviour) ((Behaviour)n).enabledFlag = ((Behaviour)c).enabledFlag;
				copy.components.Add(n);
				map[c] = n;
				ComponentAdded(n);
			}
			foreach (Transform child in s.children) CloneTree(child.gameObject, t, map);
			return copy;
		}

		static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); Array.IndexOf(engineBases, t) < 0; t = t.BaseType)
			{
				bool script = typeof(MonoBehaviour).IsAssignableFrom(t);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (script && !Serialized(f)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static bool Serialized(FieldInfo f)
		{
			if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0) return false;
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
			Type t = f.FieldType;
			if (t.IsArray) t = t.GetElementType();
			else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) t = t.GetGenericArguments()[0];
			// Any struct counts as copyable here, while Unity keeps struct fields only for its own
			// types and for structs marked Serializable, so a field of another struct is copied by
			// this clone but not by Unity's Instantiate.
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t) || (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(IEnumerable).IsAssignableFrom(t);
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null)) { Object n; return map.TryGetValue(o, out n) ? n : o; }
			Array a = value as Array;
			if (a != null)
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object e in list) copy.Add(Remap(e, map));
				return copy;
			}
			return value;
		}
	}
}
