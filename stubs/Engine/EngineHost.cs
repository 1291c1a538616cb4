// Stand-in for Unity's player loop: the frame loop, message sending, coroutines, Invoke, Instantiate,
// scene loading, and EngineHost, the host program's handle on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>What the host program uses to build scenes, run frames, feed input and read what happened.</summary>
	public static class EngineHost
	{
		public static List<string> Records { get; } = new List<string>();
		public static bool Echo;

		public static void Record(string kind, string text)
		{
			var line = kind + ": " + text;
			Records.Add(line);
			if (Echo) Console.WriteLine(line);
		}

		/// <summary>Registers the code that builds the scene of a build index (what Unity's scene file holds).</summary>
		public static void RegisterScene(int index, string name, Action build) => Runtime.scenes[index] = (name, build);
		public static void LoadScene(int index) => Runtime.LoadLevel(index);
		/// <summary>One frame of 1/60 s.</summary>
		public static void Step() => Runtime.Frame();
		/// <summary>Mouse state seen from the next frame on.</summary>
		public static void SetMouse(Vector3 position, bool down) { Input.mousePosition = position; Input.nextDown = down; }
		public static void SendApplicationPause(bool paused) => Runtime.SendAll("OnApplicationPause", paused);
		public static void SendApplicationQuit() { Runtime.SendAll("OnApplicationQuit", null); PlayerPrefs.Save(); }
		/// <summary>Takes a GameObject (and its children) out of the scene: it gets no messages, its copies are active.
		/// Do this before adding components, as Unity never wakes a prefab.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			go.transform.Detach();
			go.prefab = true;
			Runtime.Refresh(go);
			return go;
		}
		/// <summary>Every live GameObject of the scene (inactive ones too, prefabs not).</summary>
		public static List<GameObject> Objects => Runtime.objects.Where(g => g.InScene).ToList();
		/// <summary>Ends every object, time back to 0, records cleared, PlayerPrefs re-read; scenes stay registered.</summary>
		public static void Reset() => Runtime.Reset();
		/// <summary>Whether a web request (WWW) is still in flight.</summary>
		public static bool Pending => WWW.inFlight > 0;
	}

	static class Runtime
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		internal static int loadedLevel = -1, frameCount, quiet;
		static int pendingLevel = -1;
		static bool inFrame;
		static int fixedSteps;

		internal class Invocation { public MonoBehaviour owner; public string name; public float at; }

		// ---- messages ----
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo FindMethod(Type t, string name)
		{
			if (methods.TryGetValue((t, name), out var m)) return m;
			for (var c = t; c != null && m == null; c = c.BaseType)
				m = c.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(t, name)] = m;
		}

		internal static void Send(MonoBehaviour mb, string name, object arg = null)
		{
			var m = FindMethod(mb.GetType(), name);
			if (m == null || mb.destroyed) return;
			try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Fail(e.InnerException); }
		}

		static void Fail(Exception e)
		{
			EngineHost.Record("log", "Exception: " + e.GetType().Name + ": " + e.Message);
			Console.Error.WriteLine(e);
		}

		internal static void SendAll(string name, object arg)
		{
			foreach (var mb in behaviours.ToArray())
				if (mb.gameObject.activeInHierarchy) Send(mb, name, arg);
		}

		// ---- components and activity ----
		internal static Component AddComponent(GameObject go, Type t)
		{
			if (typeof(UI.Graphic).IsAssignableFrom(t)) go.UseRectTransform();
			var c = (Component)Activator.CreateInstance(t, true);
			c.gameObject = go;
			go.components.Add(c);
			Serialization.Fill(c);
			if (c is MonoBehaviour mb) { behaviours.Add(mb); UpdateState(mb); }
			return c;
		}

		internal static void UpdateState(MonoBehaviour mb)
		{
			if (quiet > 0 || mb.destroyed) return;
			var go = mb.gameObject;
			if (go.activeInHierarchy && !mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
			bool want = go.activeInHierarchy && mb.enabled && !mb.destroyed;
			if (want && !mb.onEnabled) { mb.onEnabled = true; Send(mb, "OnEnable"); }
			else if (!want && mb.onEnabled) { mb.onEnabled = false; Send(mb, "OnDisable"); }
			if (!go.activeInHierarchy) StopCoroutines(mb);
		}

		internal static void Refresh(GameObject go)
		{
			if (quiet > 0) return;
			foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray()) UpdateState(mb);
			foreach (var child in go.transform.children.ToArray()) Refresh(child.gameObject);
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (var c in go.components.ToArray()) DestroyNow(c);
				go.transform.Detach();
				objects.Remove(go);
			}
			else if (obj is MonoBehaviour mb)
			{
				if (mb.onEnabled) { mb.onEnabled = false; Send(mb, "OnDisable"); }
				StopCoroutines(mb);
				invokes.RemoveAll(i => i.owner == mb);
				if (mb.awoken) Send(mb, "OnDestroy");
				behaviours.Remove(mb);
			}
			if (obj is Component comp && !(obj is Transform && comp.gameObject)) comp.gameObject.components.Remove(comp);
			obj.destroyed = true;
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogWarning("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, name = name };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (var co in coroutines) if (co.owner == mb) co.done = true;
		}

		static void Advance(Coroutine co)
		{
			co.wait = null;
			co.frame = frameCount;
			while (!co.done)
			{
				var top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Fail(e); co.done = true; break; }
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				var y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.wait = y is WaitForSeconds w ? Time.time + w.seconds : y;
				break;
			}
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			if (co.done || co.owner.destroyed) return false;
			switch (co.wait)
			{
				case WaitForEndOfFrame _: return endOfFrame;
				case float until: return !endOfFrame && co.frame < frameCount && Time.time >= until - 1e-4f;
				case Coroutine other: return !endOfFrame && other.done;
				case WWW www: return !endOfFrame && www.isDone;
				default: return !endOfFrame && co.frame < frameCount;
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (var co in coroutines.ToArray()) if (Ready(co, endOfFrame)) Advance(co);
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
		}

		// ---- Instantiate ----
		internal static T Clone<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo == null) throw new ArgumentException("Instantiate needs a GameObject or a Component");
			var map = new Dictionary<Object, Object>();
			GameObject root;
			quiet++;
			try
			{
				root = CloneTree(srcGo, null, map);
				foreach (var pair in map.ToArray())
					if (pair.Key is Component from && !(from is Transform)) Serialization.Copy(from, (Component)pair.Value, map);
				root.name = srcGo.name + "(Clone)";
				root.transform.position = position;
				root.transform.rotation = rotation;
			}
			finally { quiet--; }
			Refresh(root);
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, active = src.active };
			map[src] = go;
			map[src.transform] = go.transform;
			if (src.transform is RectTransform srt)
			{
				go.UseRectTransform();
				((RectTransform)go.transform).sizeDelta = srt.sizeDelta;
			}
			go.transform.SetParent(parent, false);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (var c in src.components)
				if (!(c is Transform))
				{
					var copy = (Component)Activator.CreateInstance(c.GetType(), true);
					copy.gameObject = go;
					go.components.Add(copy);
					if (copy is MonoBehaviour mb) behaviours.Add(mb);
					map[c] = copy;
				}
			foreach (var child in src.transform.children) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		// ---- scenes and frames ----
		internal static void LoadLevel(int index)
		{
			if (!scenes.ContainsKey(index)) throw new ArgumentException("No scene registered for index " + index);
			if (inFrame) pendingLevel = index;
			else DoLoad(index);
		}

		static void DoLoad(int index)
		{
			pendingLevel = -1;
			foreach (var go in objects.Where(g => g.transform.parent == null && !g.dontDestroy && g.InScene).ToArray()) DestroyNow(go);
			loadedLevel = index;
			quiet++;
			try { scenes[index].build(); }
			finally { quiet--; }
			foreach (var go in objects.Where(g => g.transform.parent == null).ToArray()) Refresh(go);
			DestroyPending();
		}

		// Objects destroyed in Awake/OnEnable during a load end before they ever start, as in Unity.
		static void DestroyPending()
		{
			while (pendingDestroy.Count > 0)
			{
				var batch = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (var obj in batch) DestroyNow(obj);
			}
		}

		internal static void Frame()
		{
			inFrame = true;
			try
			{
				frameCount++;
				// Each frame moves game time on by exactly 1/60 s, so time, fixed steps,
				// WaitForSeconds and Invoke follow the frame count, unlike Unity, where they
				// follow the real clock.
				Time.time = (float)(frameCount / 60.0);
				Input.NextFrame();

				// Start before the first Update (also for objects made by another Start).
				for (bool any = true; any;)
				{
					any = false;
					foreach (var mb in behaviours.ToArray())
						if (!mb.started && mb.onEnabled) { mb.started = any = true; Send(mb, "Start"); }
				}

				while ((fixedSteps + 1) * 0.02 <= frameCount / 60.0 + 1e-6)
				{
					fixedSteps++;
					Time.inFixed = true;
					try
					{
						foreach (var mb in behaviours.ToArray()) if (mb.onEnabled && mb.started) Send(mb, "FixedUpdate");
						Physics.Step(Time.fixedDeltaTime);
					}
					finally { Time.inFixed = false; }
				}

				foreach (var mb in behaviours.ToArray()) if (mb.onEnabled && mb.started) Send(mb, "Update");

				foreach (var inv in invokes.Where(i => i.at <= Time.time + 1e-4f).ToArray())
				{
					invokes.Remove(inv);
					if (inv.owner) Send(inv.owner, inv.name);
				}

				RunCoroutines(false);
				foreach (var mb in behaviours.ToArray()) if (mb.onEnabled && mb.started) Send(mb, "LateUpdate");
				RunCoroutines(true);
				DestroyPending();
			}
			finally { inFrame = false; }
			if (pendingLevel >= 0) DoLoad(pendingLevel);
		}

		internal static void Reset()
		{
			foreach (var go in objects.Where(g => g.transform.parent == null).ToArray()) DestroyNow(go);
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingDestroy.Clear();
			Physics.touching.Clear();
			EngineHost.Records.Clear();
			loadedLevel = pendingLevel = -1;
			frameCount = fixedSteps = 0;
			Time.time = 0;
			Input.mousePosition = Vector3.zero;
			Input.nextDown = false;
			Input.NextFrame();
			Input.NextFrame();
			PlayerPrefs.Load();
			Social.Active = new Social.Local();
		}
	}
}
