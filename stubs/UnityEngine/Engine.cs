// Stand-in for the Unity engine (UnityEngine.dll): the player loop that Unity hides (messages,
// invokes, coroutines, destroys, level loads), time, input, saved preferences, screen and GUI
// buttons. Own code written from what the game's scripts call; it is not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal class Invocation { public MonoBehaviour target; public string method; public float due, rate; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float wake; public int frame; }

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static string pendingLevel;
		internal static int frameCount;
		internal static float fixedTime;
		const float fixedStep = 0.02f;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		static MethodInfo Method(Type type, string name, int args)
		{
			string key = type.FullName + "." + name + "/" + args;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == args) { found = m; break; }
			return methods[key] = found;
		}

		// Calls a message on one behaviour, private methods included; an exception is logged, as Unity does.
		internal static void Call(MonoBehaviour target, string name, params object[] args)
		{
			MethodInfo m = Method(target.GetType(), name, args.Length);
			if (m == null) return;
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e) { Host.Fail(target, name, e.InnerException); }
		}

		internal static void SendTo(GameObject g, string message, object arg)
		{
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Call((MonoBehaviour)c, message, arg);
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in scene.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && !c.destroyed) list.Add((MonoBehaviour)c);
			return list;
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Running())
				if (b.started && b.gameObject.activeInHierarchy && !b.destroyed) Call(b, message);
		}

		internal static void Awake(Component c)
		{
			if (c.awoken) return;
			c.awoken = true;
			if (c is MonoBehaviour) Call((MonoBehaviour)c, "Awake");
		}

		internal static void AwakeTree(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray()) Awake(c);
			foreach (Transform child in g.transform.children.ToArray()) AwakeTree(child.gameObject);
		}

		static void StartPending()
		{
			foreach (MonoBehaviour b in Running())
			{
				Awake(b);
				if (b.started) continue;
				b.started = true;
				Call(b, "Start");
			}
		}

		internal static void MakeAsset(GameObject g)
		{
			g.asset = true;
			scene.Remove(g);
			foreach (Transform child in g.transform.children) MakeAsset(child.gameObject);
		}

		internal static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			copy.SetActiveQuiet(source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parentT = parent;
			if ((object)parent != null) parent.children.Add(copy.transform);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component made = (Component)Activator.CreateInstance(c.GetType());
				made.go = copy;
				copy.components.Add(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>
		/// Copies every instance field, private and unserialized ones included. This is unlike
		/// Unity's Instantiate, which copies only serialized fields and leaves the rest at their
		/// initial values.
		/// </summary>
		internal static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Object mapped;
			if ((object)o != null && map.TryGetValue(o, out mapped)) return mapped;
			Array array = value as Array;
			if (array == null || !typeof(Object).IsAssignableFrom(array.GetType().GetElementType())) return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}

		internal static void Step(Routine r)
		{
			r.frame = frameCount + 1;
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Host.Fail(r.owner, "coroutine", e); more = false; }
			if (!more) { routines.Remove(r); return; }
			// Only WaitForSeconds delays a coroutine here. Any other yielded value, a nested
			// coroutine or WaitForFixedUpdate included, resumes it next frame, unlike Unity, which
			// waits for those.
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wake = Time.time + (wait == null ? 0f : wait.seconds);
			if (!routines.Contains(r)) routines.Add(r);
		}

		/// <summary>
		/// Destroying sends no OnDisable or OnDestroy message in this stub, unlike Unity, which
		/// calls OnDestroy on each destroyed behaviour.
		/// </summary>
		static void Kill(Object o)
		{
			if (o.destroyed) return;
			o.destroyed = true;
			GameObject g = o as GameObject;
			if ((object)g == null)
			{
				Component c = (Component)o;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
			foreach (Component c in g.components) c.destroyed = true;
			if ((object)g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
			scene.Remove(g);
		}

		internal static void ClearScene()
		{
			foreach (GameObject g in scene.ToArray()) Kill(g);
			scene.Clear();
			pendingDestroy.Clear();
			invokes.Clear();
			routines.Clear();
			Physics.Clear();
		}

		internal static void Frame()
		{
			frameCount++;
			StartPending();
			fixedTime += Host.frameTime * Time.timeScale;
			while (fixedTime >= fixedStep - 1e-5f)
			{
				fixedTime -= fixedStep;
				Time.deltaTime = fixedStep;
				Send("FixedUpdate");
				Physics.Step(fixedStep);
			}
			Time.deltaTime = Host.frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			StartPending();
			Send("Update");
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.due > Time.time + 1e-5f) continue;
				if (!i.target) { invokes.Remove(i); continue; }
				Call(i.target, i.method);
				if (i.rate > 0) i.due += i.rate; else invokes.Remove(i);
			}
			foreach (Routine r in routines.ToArray())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.frame <= frameCount && r.wake <= Time.time + 1e-5f) Step(r);
			}
			Send("LateUpdate");
			// OnWillRenderObject is called once a frame on every running behaviour whose object
			// has a Renderer. Unity instead calls it per camera and only while the object is
			// visible.
			foreach (MonoBehaviour b in Running())
				if (b.GetComponent<Renderer>() != null) Call(b, "OnWillRenderObject");
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in Running())
			{
				GUI.matrix = Matrix4x4.identity;
				Call(b, "OnGUI");
			}
			GUI.click = null;
			// OnDrawGizmos is sent every frame here, unlike Unity, which calls it only in the
			// editor.
			Send("OnDrawGizmos");
			foreach (Object o in pendingDestroy.ToArray()) Kill(o);
			pendingDestroy.Clear();
			if (pendingLevel != null)
			{
				Action build = levels[pendingLevel];
				pendingLevel = null;
				ClearScene();
				build();
			}
		}
	}

	// Host side of the stand-in, not Unity's API: what the start program and the tests drive.
	public static class Host
	{
		public static readonly float frameTime = 1f / 60f;
		public static readonly List<string> Errors = new List<string>();

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / frameTime); n > 0; n--) Engine.Frame();
		}

		public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }
		public static void SetTouchCount(int count) { Input.touches = count; }
		public static void Click(float x, float y) { GUI.click = new Vector2(x, y); }
		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void SetPlatform(RuntimePlatform platform) { Application.platform = platform; }
		public static void RegisterLevel(string name, Action build) { Engine.levels[name] = build; }

		// Buttons that the last frame's OnGUI drew, in screen pixels.
		public static List<KeyValuePair<string, Rect>> Buttons { get { return GUI.drawn; } }

		// Keeps a GameObject and its children as an asset: out of the loop, Find and physics until instantiated.
		public static GameObject Prefab(GameObject g)
		{
			Engine.MakeAsset(g);
			return g;
		}

		// Empties the scene and the saved preferences and sets time, input and randomness back.
		public static void Reset(int seed)
		{
			Engine.ClearScene();
			Engine.pendingLevel = null;
			PlayerPrefs.values.Clear();
			Shader.globals.Clear();
			Input.axes.Clear();
			Input.touches = 0;
			GUI.click = null;
			Time.time = 0;
			Engine.fixedTime = 0;
			Time.timeScale = 1;
			Screen.width = 1280;
			Screen.height = 800;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Random.source = new System.Random(seed);
			Errors.Clear();
			AndroidJavaObject.calls.Clear();
			Umeng.Analytics.events.Clear();
		}

		internal static void Fail(MonoBehaviour target, string method, Exception e)
		{
			string line = target.GetType().Name + "." + method + ": " + e.GetType().Name + ": " + e.Message;
			Errors.Add(line);
			Console.Error.WriteLine(line);
		}
	}

	public static class Time
	{
		// Inside FixedUpdate this is the fixed step.
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static int touches;
		public static int touchCount { get { return touches; } }

		public static float GetAxis(string axisName)
		{
			float v;
			// An axis never set gives 0 in this stub, unlike Unity, which throws for an axis not
			// set up in its input settings. Values come straight from Host.SetAxis, with no
			// smoothing.
			return axes.TryGetValue(axisName, out v) ? v : 0f;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary and are lost at exit or at Host.Reset, unlike Unity,
		/// which keeps PlayerPrefs on disk between runs.
		/// </summary>
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key, T missing)
		{
			object v;
			return values.TryGetValue(key, out v) && v is T ? (T)v : missing;
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteKey(string key) { values.Remove(key); }
	}

	public enum RuntimePlatform { WindowsEditor, LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; }

		// The scene is cleared and built at the end of this frame.
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine("[log] " + message);
		}
	}

	public static class GUI
	{
		internal static Vector2? click;
		internal static readonly List<KeyValuePair<string, Rect>> drawn = new List<KeyValuePair<string, Rect>>();
		public static Matrix4x4 matrix = Matrix4x4.identity;

		// True when this frame's click lies inside the rect placed by the current matrix.
		public static bool Button(Rect position, string text)
		{
			Vector3 a = matrix.MultiplyPoint(new Vector3(position.x, position.y, 0));
			Vector3 b = matrix.MultiplyPoint(new Vector3(position.x + position.width, position.y + position.height, 0));
			Rect onScreen = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
			drawn.Add(new KeyValuePair<string, Rect>(text, onScreen));
			return click.HasValue && click.Value.x >= a.x && click.Value.x <= b.x && click.Value.y >= a.y && click.Value.y <= b.y;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
