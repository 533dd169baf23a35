// Stand-in for the Unity engine: the host loop (scenes, frames, messages, coroutines, destroys) and
// the static services the scripts read: Time, Input, Screen, Application, PlayerPrefs and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	// Host side: what the example and the tests call to register scenes, step frames and give input.
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static int pendingLevel = -1, frame;
		internal static bool quitRequested, building;

		public static Action<string> log = Console.WriteLine;
		public static List<GUIRecord> gui = new List<GUIRecord>();
		public static bool QuitRequested { get { return quitRequested; } }
		public static IEnumerable<GameObject> Objects { get { return objects.FindAll(g => !g.destroyed && g.activeInHierarchy); } }

		class Routine { public MonoBehaviour owner; public IEnumerator body; public float resumeAt; public int frame; }

		public static void RegisterScene(string name, Action builder) { scenes.Add(new KeyValuePair<string, Action>(name, builder)); }
		internal static int SceneCount { get { return scenes.Count; } }
		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

		public static void MarkPrefab(GameObject go)
		{
			foreach (GameObject g in Tree(go)) { g.prefab = true; objects.Remove(g); }
		}

		// Clears the running game: objects, time, input, stored prefs and requests.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			objects.Clear(); destroys.Clear(); routines.Clear(); gui.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = Time.realtimeSinceStartup = 0; Time.timeScale = 1; Time.deltaTime = 0;
			Application.loadedLevel = pendingLevel = -1; Application.loadedLevelName = "";
			Input.Clear(); Input.held = false;
			quitRequested = false; fixedTime = 0;
		}

		// Input for the next frame: the one pointer, named buttons and keys, app pause.
		public static void Press(Vector2 p) { Input.mousePosition = p; Input.down = Input.held = true; }
		public static void Move(Vector2 p) { Input.mousePosition = p; }
		public static void Release() { Input.held = false; Input.up = true; }
		public static void PressButton(string button) { Input.buttons.Add(button); }
		public static void PressKey(KeyCode key) { Input.keys.Add(key); }
		public static void PauseApplication()
		{
			foreach (MonoBehaviour mb in Running()) Call(mb, "OnApplicationPause", true);
		}

		static float fixedTime;

		// One frame of the given unscaled length; a level asked for before it loads first.
		public static void Step(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += seconds;
			float frameDelta = Time.deltaTime;
			if (pendingLevel >= 0) LoadNow();
			StartPending();
			foreach (MonoBehaviour mb in Running())
			{
				if (!Runs(mb)) continue;
				if (!mb.started) { mb.started = true; Call(mb, "Start"); if (!Runs(mb)) continue; }
				// Step calls no LateUpdate directly, unlike Unity, which calls it on each enabled
				// behaviour after every Update.
				Call(mb, "Update");
			}
			// The fixed steps of 0.02 seconds run after Update, with no cap on their count,
			// whereas Unity runs them before Update and limits a frame's catch-up by
			// Time.maximumDeltaTime; a 0.05 second frame gives two steps here and carries 0.01
			// over to the next frame.
			for (fixedTime += frameDelta; fixedTime >= 0.02f - 1e-6f; fixedTime -= 0.02f)
			{
				Time.deltaTime = 0.02f;
				StartPending();
				foreach (MonoBehaviour mb in Running()) if (Runs(mb)) Call(mb, "FixedUpdate");
				Physics2D.Step(0.02f);
			}
			Time.deltaTime = frameDelta;
			foreach (Routine r in routines.ToArray())
			{
				if (r.frame == frame || r.resumeAt > Time.time) continue;
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				Advance(r);
			}
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components) if (c is Animator a && a.enabled) a.Advance(Time.deltaTime);
			gui = new List<GUIRecord>();
			GUI.drawing = true;
			// OnGUI runs once per frame here, whereas Unity calls it several times per frame, once
			// for each GUI event such as layout, repaint and input.
			foreach (MonoBehaviour mb in Running()) if (Runs(mb)) Call(mb, "OnGUI");
			GUI.drawing = false;
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
			{
				if (d.Value > Time.time) continue;
				destroys.Remove(d);
				if (d.Key) DestroyNow(d.Key);
			}
			Input.Clear();
		}

		static bool Runs(MonoBehaviour mb) { return mb && mb.enabled && mb.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components) if (c is MonoBehaviour mb && mb.enabled) all.Add(mb);
			return all;
		}

		static void StartPending()
		{
			foreach (MonoBehaviour mb in Running())
				if (!mb.started && Runs(mb)) { mb.started = true; Call(mb, "Start"); }
		}

		static void LoadNow()
		{
			int index = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.kept) DestroyNow(go);
			objects.RemoveAll(g => g.destroyed);
			destroys.RemoveAll(d => !d.Key);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			log("Loaded scene " + scenes[index].Key);
			int first = objects.Count;
			building = true;
			try { scenes[index].Value(); }
			finally { building = false; }
			foreach (GameObject go in objects.GetRange(first, objects.Count - first)) WakeObject(go);
		}

		internal static void WakeObject(GameObject go)
		{
			if (go.destroyed || go.prefab || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour mb) Wake(mb);
		}

		// Awake the first time its object is on, then OnEnable where the behaviour is on.
		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		internal static List<GameObject> Tree(GameObject root)
		{
			List<GameObject> all = new List<GameObject> { root };
			for (int i = 0; i < all.Count; i++)
				foreach (Transform child in all[i].transform.children) all.Add(child.gameObject);
			return all;
		}

		internal static void ScheduleDestroy(Object obj, float at) { destroys.Add(new KeyValuePair<Object, float>(obj, at)); }

		static void DestroyNow(Object obj)
		{
			if (obj is Component c && !(obj is Transform))
			{
				Retire(c);
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			GameObject root = obj as GameObject ?? ((Component)obj).gameObject;
			List<GameObject> tree = Tree(root);
			foreach (GameObject go in tree)
				foreach (Component comp in go.components.ToArray()) Retire(comp);
			if (root.transform.parent != null) root.transform.parent.children.Remove(root.transform);
			foreach (GameObject go in tree)
			{
				go.destroyed = true;
				foreach (Component comp in go.components) comp.destroyed = true;
			}
			objects.RemoveAll(g => g.destroyed);
		}

		// OnDisable where the behaviour runs, then OnDestroy, for a behaviour that was awoken.
		static void Retire(Component c)
		{
			if (!(c is MonoBehaviour mb) || !mb.awoken) return;
			if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable");
			Call(mb, "OnDestroy");
		}

		// Instantiate: copies the tree with its components' fields; references into the tree point at the copies.
		internal static GameObject Copy(GameObject original, Vector3? position, Quaternion? rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component[]> pairs = new List<Component[]>();
			GameObject root = CopyTree(original, null, map, pairs);
			root.name = original.name + "(Clone)";
			foreach (Component[] p in pairs)
			{
				for (Type t = p[0].GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (!f.IsPublic && t.Assembly != typeof(Host).Assembly) continue;
						if (f.DeclaringType == typeof(MonoBehaviour)) continue;
						f.SetValue(p[1], Remap(f.GetValue(p[0]), map));
					}
				p[1].AfterCopy();
			}
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			foreach (GameObject go in Tree(root)) WakeObject(go);
			return root;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map, List<Component[]> pairs)
		{
			GameObject go = new GameObject(original.name);
			go.tag = original.tag;
			go.layer = original.layer;
			go.active = original.active;
			map[original] = go;
			Transform t = go.transform, o = original.transform;
			map[o] = t;
			t.parentTransform = parent;
			if (parent != null) parent.children.Add(t);
			t.localPosition = o.localPosition; t.localRotation = o.localRotation; t.localScale = o.localScale;
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.owner = go;
				go.components.Add(copy);
				map[c] = copy;
				pairs.Add(new[] { c, copy });
			}
			foreach (Transform child in o.children) CopyTree(child.gameObject, t, map, pairs);
			return go;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object n) ? n : o;
			if (value is Array a)
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
			methods[key] = found;
			return found;
		}

		internal static bool Call(MonoBehaviour mb, string name, object arg = null)
		{
			MethodInfo m = Find(mb.GetType(), name);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = new object[ps.Length];
			if (ps.Length == 1)
				args[0] = arg is IConvertible && ps[0].ParameterType.IsPrimitive ? Convert.ChangeType(arg, ps[0].ParameterType) : arg;
			try
			{
				object result = m.Invoke(mb, args);
				if (result is IEnumerator body) RunRoutine(mb, body);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + " in " + mb.GetType().Name + "." + name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
			}
			return true;
		}

		internal static void Send(GameObject go, string name, object arg, SendMessageOptions options)
		{
			bool received = false;
			// Receivers are called even when the object is inactive or the behaviour disabled;
			// Unity also reaches disabled behaviours but sends nothing to inactive objects.
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && Call(mb, name, arg)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver on " + go.name + "!");
		}

		internal static void StartCoroutine(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = Find(mb.GetType(), name);
			if (m == null) { Debug.LogError("Coroutine '" + name + "' couldn't be started!"); return; }
			Call(mb, name, arg);
		}

		static void RunRoutine(MonoBehaviour mb, IEnumerator body)
		{
			Routine r = new Routine { owner = mb, body = body };
			routines.Add(r);
			Advance(r);
		}

		static void Advance(Routine r)
		{
			r.frame = frame;
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Debug.LogError(e.GetType().Name + " in coroutine: " + e.Message); more = false; }
			if (!more) { routines.Remove(r); return; }
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
		public static float realtimeSinceStartup { get; internal set; }
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static bool held, down, up;
		internal static readonly HashSet<string> buttons = new HashSet<string>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static void Clear() { down = up = false; buttons.Clear(); keys.Clear(); }

		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		/// <summary>
		/// The single pointer counts as one touch while held and on its release frame, whereas
		/// Unity reports no touches for mouse input.
		/// </summary>
		public static int touchCount { get { return held || up ? 1 : 0; } }
		/// <summary>
		/// The index is ignored and Stationary is never given, so a held pointer always reads
		/// Moved; Unity throws for an index past touchCount.
		/// </summary>
		public static Touch GetTouch(int index)
		{
			return new Touch { position = mousePosition, phase = down ? TouchPhase.Began : up ? TouchPhase.Ended : TouchPhase.Moved };
		}
		/// <summary>
		/// True only on a frame after PressButton was called, since Step clears the set, whereas
		/// Unity keeps GetButton true for as long as the button is held; GetButtonDown below is
		/// therefore the same test.
		/// </summary>
		public static bool GetButton(string name) { return buttons.Contains(name); }
		public static bool GetButtonDown(string name) { return buttons.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
	}

	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480 and writable, whereas Unity's width and height are read-only and
		/// give the real window size.
		/// </summary>
		public static int width = 800, height = 480;
		public static ScreenOrientation orientation;
		public static bool autorotateToLandscapeLeft, autorotateToLandscapeRight, autorotateToPortrait, autorotateToPortraitUpsideDown;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";
		public static int levelCount { get { return Host.SceneCount; } }
		public static bool isLoadingLevel { get { return Host.pendingLevel >= 0; } }

		public static void LoadLevel(string name)
		{
			int index = Host.SceneIndex(name);
			if (index < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it is not registered.");
			else LoadLevel(index);
		}
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Host.SceneCount) Debug.LogError("Level " + index + " couldn't be loaded because it is not registered.");
			else Host.pendingLevel = index;
		}
		/// <summary>
		/// Only sets the flag read by Host.QuitRequested and logs, whereas Unity closes the player.
		/// </summary>
		public static void Quit() { Host.quitRequested = true; Debug.Log("Application.Quit"); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in these dictionaries and are wiped by Host.Reset, whereas Unity keeps
		/// them in persistent storage between sessions.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
		public static void SetInt(string key, int value) { strings.Remove(key); ints[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetString(string key, string value) { ints.Remove(key); strings[key] = value; }
		public static bool HasKey(string key) { return ints.ContainsKey(key) || strings.ContainsKey(key); }
		public static void DeleteKey(string key) { ints.Remove(key); strings.Remove(key); }
		public static void DeleteAll() { ints.Clear(); strings.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.log(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Host.log("Error: " + message); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}
}
