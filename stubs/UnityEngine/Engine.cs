// Stands in for Unity's player loop, Time, Input, Application, Resources, PlayerPrefs and Debug; Engine is the host's handle on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour owner; public string method; public float due, every; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		internal static readonly List<(Object target, float due)> destroys = new List<(Object, float)>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static bool building;
		static int pendingLevel = -1;
		internal static AsyncOperation loading;
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		public static readonly List<Exception> exceptions = new List<Exception>();
		public static readonly List<string> log = new List<string>();
		public static bool quitting;

		public static void Reset()
		{
			foreach (GameObject go in objects.ToList()) DestroyNow(go);
			invokes.Clear(); coroutines.Clear(); destroys.Clear(); scenes.Clear(); exceptions.Clear(); down.Clear(); up.Clear();
			lock (log) log.Clear();
			Resources.registry.Clear(); PlayerPrefs.values.Clear(); Physics.touching.Clear();
			AdMob.Reset(); Chartboost.Reset(); Vungle.Reset(); StartApp.StartAppWrapper.Reset(); Advertisements.Advertisement.Reset();
			Time.time = Time.deltaTime = 0; Time.timeScale = 1; Time.fixedDeltaTime = 0.02f; AudioListener.volume = 1;
			pendingLevel = -1; loading = null; quitting = false;
		}

		public static IEnumerable<GameObject> roots { get { return objects.Where(g => g.live && g.transform.parent == null).ToList(); } }
		public static void AddScene(string name, Action build) { scenes.Add((name, build)); }
		public static void Load(string name) { Request(name); Load(); }
		public static void MakePrefab(GameObject go) { go.prefab = true; }

		public static void Press(KeyCode key) { down.Add(key); }

		// A button whose UIButton or UIImageButton is disabled takes no click.
		public static bool Disabled(GameObject go)
		{
			UIButton button = go.GetComponent<UIButton>();
			UIImageButton imageButton = go.GetComponent<UIImageButton>();
			return (button && !button.isEnabled) || (imageButton && !imageButton.isEnabled);
		}

		public static void Click(GameObject go)
		{
			if (!Disabled(go)) go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}

		internal static void Report(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			exceptions.Add(e);
			Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		static IEnumerable<T> Live<T>() where T : Component
		{
			return objects.ToList().Where(g => g.live && g.activeInHierarchy).SelectMany(g => g.components.OfType<T>().ToList());
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			// No Awake message is ever sent here, while Unity calls Awake on each script before
			// its OnEnable and Start.
			foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => !b.started).ToList())
			{
				if (!b.isActiveAndEnabled) continue;
				b.started = true;
				if (Run(b, "Start", new object[0], out object routine) && routine is IEnumerator e) b.StartCoroutine(e);
			}
			// Each frame sends only Start and Update; Unity's loop also sends FixedUpdate and
			// LateUpdate, which no script receives in this stub.
			foreach (MonoBehaviour b in Live<MonoBehaviour>().ToList())
				if (b.isActiveAndEnabled && b.started) Call(b, "Update");
			foreach (Component c in Live<Component>()) c.Tick();
			Physics.Contacts();
			foreach (Invocation i in invokes.ToList())
			{
				if (!invokes.Contains(i) || i.due > Time.time) continue;
				if (i.every < 0 || !i.owner) invokes.Remove(i); else i.due += i.every;
				if (i.owner) Call(i.owner, i.method);
			}
			foreach (var c in coroutines.ToList())
			{
				coroutines.Remove(c);
				// The value a routine yields is never read, so any yield, even a timed wait,
				// resumes it on the next frame, unlike Unity, which waits as the yielded
				// instruction asks.
				if (c.owner && c.owner.gameObject.activeInHierarchy && Step(c.routine)) coroutines.Add(c);
			}
			foreach (var d in destroys.ToList())
				if (d.due <= Time.time) { destroys.Remove(d); DestroyNow(d.target); }
			up.Clear(); up.UnionWith(down); down.Clear();
			if (pendingLevel >= 0) Load();
		}

		internal static void Request(string name)
		{
			int index = scenes.FindIndex(s => s.name == name);
			if (index < 0) throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			Request(index);
		}
		internal static void Request(int index)
		{
			if (index < 0 || index >= scenes.Count) throw new ArgumentException("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings.");
			pendingLevel = index;
		}

		static void Load()
		{
			int index = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject go in objects.ToList())
				if (!go.transform.root.gameObject.kept) DestroyNow(go);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].name;
			building = true;
			try { scenes[index].build(); }
			finally { building = false; }
			foreach (GameObject go in roots) Enable(go);
			if (loading != null) loading.isDone = true;
			loading = null;
		}

		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			o.destroyed = true;
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				go.transform.parent = null;
				foreach (Component c in go.components) c.destroyed = true;
				objects.Remove(go);
			}
			else if (o is Component c) c.gameObject.components.Remove(c);
		}

		internal static void Enable(GameObject go)
		{
			if (building || !go.live) return;
			// Only OnEnable is sent here; a script turned off or deactivated just has its flag
			// cleared and gets no OnDisable, which Unity would send.
			foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
			{
				bool on = b.isActiveAndEnabled;
				if (on && !b.wasEnabled) { b.wasEnabled = true; Call(b, "OnEnable"); }
				else if (!on) b.wasEnabled = false;
			}
			foreach (Transform child in go.transform.children.ToList()) Enable(child.gameObject);
		}

		internal static bool Call(Component c, string method, params object[] args) { return Run(c, method, args, out _); }

		static bool Run(Component c, string method, object[] args, out object result)
		{
			result = null;
			var key = (c.GetType(), method, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			if (m == null) return false;
			try { result = m.Invoke(c, args); }
			catch (Exception e) { Report(e); }
			return true;
		}

		internal static bool Step(IEnumerator routine)
		{
			try { return routine.MoveNext(); }
			catch (Exception e) { Report(e); return false; }
		}

		internal static GameObject Copy(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			var copies = new List<Component>();
			GameObject CopyTree(GameObject source, Transform parent)
			{
				GameObject copy = new GameObject(source.name) { tag = source.tag, active = source.active };
				map[source] = copy; map[source.transform] = copy.transform;
				copy.transform.parent = parent;
				copy.transform.position = source.transform.position;
				copy.transform.rotation = source.transform.rotation;
				copy.transform.localScale = source.transform.localScale;
				foreach (Component c in source.components.Where(c => !(c is Transform)))
				{
					Component clone = (Component)c.Clone();
					clone.Cloned();
					copy.Attach(clone);
					map[c] = clone;
					copies.Add(clone);
				}
				foreach (Transform child in source.transform.children.ToList()) CopyTree(child.gameObject, copy.transform);
				return copy;
			}
			GameObject root = CopyTree(original, null);
			root.name = original.name + "(Clone)";
			foreach (Component c in copies)
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(c);
						if (value is Object o && map.TryGetValue(o, out Object inside)) f.SetValue(c, inside);
						else if (value is Object[] array && array.Any(e => e != null && map.ContainsKey(e)))
						{
							Array remapped = (Array)array.Clone();
							for (int i = 0; i < array.Length; i++)
								if (array[i] != null && map.TryGetValue(array[i], out Object e)) remapped.SetValue(e, i);
							f.SetValue(c, remapped);
						}
					}
			Enable(root);
			return root;
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1, fixedDeltaTime = 0.02f;
	}

	public enum KeyCode { Escape, H, O }

	public static class Input
	{
		/// <summary>
		/// Here GetKey is true only on the frame of a Press, like GetKeyDown, whereas Unity reports
		/// it every frame the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return Engine.down.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return Engine.down.Contains(key); }
		/// <summary>
		/// A pressed key reads as released on the following frame in this stub, with no hold in
		/// between.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) { return Engine.up.Contains(key); }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public class AsyncOperation
	{
		public bool isDone;
		public float progress { get { return isDone ? 1f : 0.9f; } }
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		public static void LoadLevel(string name) { Engine.Request(name); }
		public static void LoadLevel(int index) { Engine.Request(index); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.Request(name);
			return Engine.loading = new AsyncOperation();
		}
		/// <summary>
		/// Quit and OpenURL only log here, and Quit also raises the quitting flag; Unity closes a
		/// built player and opens the link.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); Engine.quitting = true; }
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> registry = new Dictionary<string, Object>();

		public static void Add(string path, Object asset)
		{
			if (asset is GameObject go) { go.prefab = true; go.kept = true; }
			registry[path] = asset;
		}
		public static Object Load(string path) { return registry.TryGetValue(path, out Object o) ? o : null; }
		public static Object Load(string path, Type type) { Object o = Load(path); return type.IsInstanceOfType(o) ? o : null; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and are lost on Reset, while Unity's PlayerPrefs persist
		/// between runs.
		/// </summary>
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		public static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			lock (Engine.log) Engine.log.Add(line);
			Console.WriteLine(line);
		}
	}
}
