// Stand-in for the Unity engine's player loop and its services (Time, Input, Screen, Application,
// Debug, PlayerPrefs): a plain frame loop that a host program drives, frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The frame loop. The host registers scene builders, loads a scene, sets the input and calls
	/// <see cref="Step"/> once for every frame of 1/60 s.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> toAwake = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static bool building;
		static string levelToLoad;
		static float fixedAccumulator;
		internal static int frame;

		/// <summary>Every message the game logged, errors included.</summary>
		public static readonly List<string> Log = new List<string>();
		public static int ErrorCount { get; private set; }
		/// <summary>When true, logged messages are also written to the console.</summary>
		public static bool Echo = true;
		public static bool QuitRequested { get; internal set; }
		public static string LoadedLevel { get; private set; }

		/// <summary>Forgets every object, scene and message and reads the preferences file again.</summary>
		public static void Reset()
		{
			objects.Clear(); behaviours.Clear(); toAwake.Clear(); coroutines.Clear(); destroyQueue.Clear();
			scenes.Clear(); Log.Clear();
			ErrorCount = 0; QuitRequested = false; levelToLoad = null; LoadedLevel = null; building = false;
			fixedAccumulator = 0; frame = 0;
			Time.Reset(); Input.Reset(); GUI.Reset(); Physics.Reset();
			PlayerPrefs.Load();
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		/// <summary>Loads a registered scene now: what is not kept on load is destroyed first.</summary>
		public static void LoadLevel(string name)
		{
			if (!scenes.TryGetValue(name, out Action build))
			{
				Debug.LogError("Level '" + name + "' is not registered");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (!go.transform.root.gameObject.keepOnLoad) DestroyNow(go);
			building = true;
			try { build(); }
			finally { building = false; }
			LoadedLevel = name;
			Time.timeSinceLevelLoad = 0;
			AwakePending();
		}

		/// <summary>Marks a built hierarchy as a prefab: kept out of the scene until instantiated.</summary>
		public static void MakePrefab(GameObject root)
		{
			foreach (GameObject go in Hierarchy(root))
			{
				go.isPrefab = true;
				objects.Remove(go);
			}
		}

		internal static IEnumerable<GameObject> Hierarchy(GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform.children.ToArray())
				foreach (GameObject go in Hierarchy(child.gameObject)) yield return go;
		}

		/// <summary>The live objects of the loaded scenes, in creation order.</summary>
		public static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && !go.isPrefab) yield return go;
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			behaviours.Add(mb);
			toAwake.Add(mb);
			if (!building) AwakePending();
		}

		internal static void AwakePending()
		{
			while (toAwake.Count > 0)
			{
				MonoBehaviour mb = toAwake[0];
				toAwake.RemoveAt(0);
				// Awake is called here even on an inactive object, while Unity calls it only once
				// the object is first active.
				if (mb.gameObject.isPrefab || mb.destroyed || mb.awoken) continue;
				mb.awoken = true;
				Call(mb, "Awake");
			}
		}

		/// <summary>Runs one frame: Start, FixedUpdate and physics, Update, coroutines, OnGUI.</summary>
		public static void Step()
		{
			frame++;
			Time.Advance(FrameTime);
			Input.BeginFrame();
			AwakePending();
			StartPending();
			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				ForEachLive("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			ForEachLive("Update");
			RunCoroutines();
			GUI.BeginFrame();
			// OnGUI runs once a frame in this stub, while Unity calls it at least twice a frame
			// and again for input events; no LateUpdate runs after Update either, as Unity's does.
			ForEachLive("OnGUI");
			FlushDestroyed();
			if (levelToLoad != null)
			{
				string name = levelToLoad;
				levelToLoad = null;
				LoadLevel(name);
			}
		}

		static void StartPending()
		{
			bool again = true;
			while (again)
			{
				again = false;
				foreach (MonoBehaviour mb in behaviours.ToArray())
				{
					if (mb.started || !IsLive(mb)) continue;
					mb.started = true;
					again = true;
					Call(mb, "Start");
				}
			}
		}

		static bool IsLive(MonoBehaviour mb)
		{
			return mb.awoken && !mb.destroyed && mb.enabled && mb.gameObject.active && !mb.gameObject.isPrefab;
		}

		static void ForEachLive(string method)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && IsLive(mb)) Call(mb, method);
		}

		/// <summary>Calls a callback; what it throws is logged as an error and the frame goes on.</summary>
		static void Call(MonoBehaviour mb, string method)
		{
			MethodInfo m = Messages.Find(mb.GetType(), method);
			if (m == null || m.GetParameters().Length != 0) return;
			try { Messages.Invoke(mb, m, null); }
			catch (Exception e) { LogException(e); }
		}

		internal static void LogException(Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }

		internal static void Write(string message, bool error)
		{
			if (error) ErrorCount++;
			string line = error ? "ERROR: " + message : message;
			Log.Add(line);
			if (Echo) Console.WriteLine(line);
		}

		internal static void RequestLevel(string name) { levelToLoad = name; }

		// Coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine co = new Coroutine { owner = owner, methodName = methodName };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == (object)owner && co.methodName == methodName) co.done = true;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				// Deactivating the object does not end its coroutines in this stub, while Unity
				// stops the coroutines of a deactivated object.
				if (co.owner.destroyed || co.owner.gameObject.destroyed) { co.done = true; continue; }
				if (IsWaiting(co)) continue;
				Advance(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		static bool IsWaiting(Coroutine co)
		{
			if (frame < co.readyFrame) return true;
			if (co.waitingFor is WaitForSeconds) return Time.time < co.waitUntil;
			if (co.waitingFor is WWW www) return !www.isDone;
			if (co.waitingFor is Coroutine inner) return !inner.done;
			return false;
		}

		static void Advance(Coroutine co)
		{
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { LogException(e); co.done = true; return; }
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.waitingFor = y;
				co.readyFrame = frame + 1;
				if (y is WaitForSeconds w) co.waitUntil = Time.time + w.seconds;
				return;
			}
			co.done = true;
		}

		// Destroying

		internal static void QueueDestroy(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyQueued) return;
			obj.destroyQueued = true;
			destroyQueue.Add(obj);
		}

		static void FlushDestroyed()
		{
			while (destroyQueue.Count > 0)
			{
				Object obj = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(obj);
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (GameObject g in Hierarchy(go))
				{
					foreach (Component c in g.components.ToArray()) DestroyComponent(c);
					g.destroyed = true;
					objects.Remove(g);
				}
				Transform parent = go.transform.parent;
				if (parent != null) parent.children.Remove(go.transform);
			}
			else if (obj is Component c)
			{
				DestroyComponent(c);
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour mb)
			{
				if (mb.awoken) Call(mb, "OnDestroy");
				behaviours.Remove(mb);
			}
			c.destroyed = true;
		}
	}

	/// <summary>Copies a hierarchy for Instantiate, pointing references inside it at the copies.</summary>
	static class Cloner
	{
		internal static Dictionary<Object, Object> CloneHierarchy(GameObject source)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> originals = new List<GameObject>(Engine.Hierarchy(source));
			foreach (GameObject o in originals)
			{
				GameObject c = new GameObject(o == source ? o.name + "(Clone)" : o.name) { tag = o.tag, layer = o.layer, active = o.active };
				map[o] = c;
				map[o.transform] = c.transform;
				c.transform.localPosition = o.transform.localPosition;
				c.transform.localRotation = o.transform.localRotation;
				c.transform.localScale = o.transform.localScale;
				foreach (Component oc in o.components)
				{
					if (oc is Transform || oc.destroyQueued) continue;
					Component cc = (Component)Activator.CreateInstance(oc.GetType(), true);
					cc.gameObject = c;
					c.components.Add(cc);
					map[oc] = cc;
				}
			}
			foreach (GameObject o in originals)
			{
				Transform p = o.transform.parent;
				if (o != source && p != null) ((Transform)map[o.transform]).parent = (Transform)map[p];
				foreach (Component oc in o.components)
				{
					if (oc is Transform || oc.destroyQueued) continue;
					Component cc = (Component)map[oc];
					CopyFields(oc, cc, map);
					cc.AfterClone();
				}
			}
			foreach (GameObject o in originals)
			{
				GameObject c = (GameObject)map[o];
				foreach (Component cc in c.components) if (!(cc is Transform)) Engine.ComponentAdded(cc);
			}
			return map;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour)) continue;
				// All instance fields, private unserialized ones included, are copied here, while
				// Unity's Instantiate copies only serialized fields.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, Remap(f.GetValue(from), map));
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
			if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				Array b = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) b.SetValue(Remap(a.GetValue(i), map), i);
				return b;
			}
			// A serializable class gets only a shallow copy and lists are passed on as they are,
			// so both stay shared with the source, while Unity's Instantiate copies serialized
			// lists and classes in depth.
			if (value != null && value.GetType().IsDefined(typeof(SerializableAttribute), false) && value.GetType().Namespace == null)
				return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
			return value;
		}
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		/// <summary>
		/// The fixed step is always 0.02 s here, while in Unity 0.02 is only the default and can be
		/// set.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float timeScale = 1;
		public static float timeSinceLevelLoad { get; internal set; }
		/// <summary>Time that a timeScale of 0 does not stop.</summary>
		public static float realtimeSinceStartup { get; private set; }

		internal static void Reset() { time = 0; deltaTime = 0; timeScale = 1; timeSinceLevelLoad = 0; realtimeSinceStartup = 0; }

		internal static void Advance(float real)
		{
			// realtimeSinceStartup advances by the time Step passes, the fixed 1/60 s, not by
			// wall-clock time as in Unity.
			realtimeSinceStartup += real;
			deltaTime = real * timeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
		}
	}

	public enum KeyCode { A, E, Q, W, Escape }

	/// <summary>Mouse and keys as the host set them for this frame.</summary>
	public static class Input
	{
		static Vector3 hostPosition;
		static bool hostHeld, wasHeld, held;
		static readonly HashSet<KeyCode> hostKeys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; private set; }

		/// <summary>Sets where the pointer is and whether it is held, for the next frames.</summary>
		public static void SetMouse(float x, float y, bool pressed) { hostPosition = new Vector3(x, y, 0); hostHeld = pressed; }
		/// <summary>Presses a key during the next frame only.</summary>
		public static void PressKey(KeyCode key) { hostKeys.Add(key); }

		internal static void Reset() { hostPosition = Vector3.zero; hostHeld = wasHeld = held = false; hostKeys.Clear(); keysDown.Clear(); mousePosition = Vector3.zero; }

		internal static void BeginFrame()
		{
			wasHeld = held;
			held = hostHeld;
			mousePosition = hostPosition;
			keysDown.Clear();
			keysDown.UnionWith(hostKeys);
			hostKeys.Clear();
		}

		/// <summary>
		/// Buttons other than 0 always give false here, while Unity reports the right and middle
		/// buttons too.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// GetKey is true only in the frame of the press, like GetKeyDown, while Unity's GetKey
		/// stays true while the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return keysDown.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed size that code may overwrite, while Unity's Screen.width and height are
		/// read-only and give the real window size.
		/// </summary>
		public static int width = 960;
		public static int height = 640;
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static void LoadLevel(string name) { Engine.RequestLevel(name); }
		/// <summary>
		/// Quit only logs and sets QuitRequested while frames go on, whereas a Unity player closes.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit: the game asks to close"); Engine.QuitRequested = true; }
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Write(message == null ? "Null" : message.ToString(), false); }
		public static void LogError(object message) { Engine.Write(message == null ? "Null" : message.ToString(), true); }
	}

	/// <summary>
	/// Preferences kept in a JSON file; its path is the environment variable PLAYERPREFS_FILE
	/// (default playerprefs.json in the working folder). Every change is written at once.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();

		public static string FilePath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
				return string.IsNullOrEmpty(p) ? "playerprefs.json" : p;
			}
		}

		internal static void Load()
		{
			values = File.Exists(FilePath)
				? System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
				: new Dictionary<string, string>();
		}

		static void Save()
		{
			string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
			Directory.CreateDirectory(dir);
			File.WriteAllText(FilePath, System.Text.Json.JsonSerializer.Serialize(values));
		}

		public static int GetInt(string key) { return values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0; }
		public static string GetString(string key) { return values.TryGetValue(key, out string v) ? v : ""; }
		public static void SetInt(string key, int value) { values[key] = value.ToString(); Save(); }
		public static void SetString(string key, string value) { values[key] = value; Save(); }
	}
}
