// The stand-in's own side of Unity, used by the host and the tests: the loaded scene, the frame
// loop that sends the scripts their messages (Start, FixedUpdate, Update, LateUpdate, OnGUI, then
// coroutines, Invoke/InvokeRepeating, destroys and scene loads), scene builders and registered
// assets, and what the game asked of the device (addresses opened, quit, vibrations, requests).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour script;
			public string method;
			public float time;
			public float repeat;

			public Invocation(MonoBehaviour script, string method, float time, float repeat)
			{
				this.script = script;
				this.method = method;
				this.time = time;
				this.repeat = repeat;
			}
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> pendingDestroys = new List<Object>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool buildingPrefab;
		static int buildDepth;
		static List<MonoBehaviour> toWake = new List<MonoBehaviour>();
		static Dictionary<string, System.Action> sceneBuilders = new Dictionary<string, System.Action>();
		internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static string pendingScene;
		static AsyncOperation pendingOperation;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// Stand-ins of other libraries clear their own static state here.
		internal static event System.Action onReset;

		// Every Debug line, with its kind in front ("Log: ", "Warning: ", "Error: ", "Exception: ").
		public static List<string> log = new List<string>();
		public static List<string> openedURLs = new List<string>();
		public static List<string> requestedURLs = new List<string>();
		public static bool quitRequested;
		public static int vibrations;
		public static string playedMovie;
		// Where PlayerPrefs.Save writes; null writes nothing.
		public static string prefsFile;

		public static void Reset()
		{
			Reset(false);
		}

		// The app closed and opened again: a clean engine that keeps the PlayerPrefs, which Unity
		// saves on quit.
		public static void Relaunch()
		{
			Reset(true);
		}

		static void Reset(bool keepPrefs)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null)
					DestroyNow(go);
			objects.Clear();
			pendingDestroys.Clear();
			invokes.Clear();
			coroutines.Clear();
			toWake.Clear();
			buildDepth = 0;
			buildingPrefab = false;
			sceneBuilders.Clear();
			resources.Clear();
			pendingScene = null;
			pendingOperation = null;
			log.Clear();
			openedURLs.Clear();
			requestedURLs.Clear();
			quitRequested = false;
			vibrations = 0;
			playedMovie = null;
			prefsFile = null;
			if (!keepPrefs)
				PlayerPrefs.DeleteAll();
			Time.Reset();
			Input.Reset();
			Screen.SetResolution(1280, 720, true);
			Application.platform = RuntimePlatform.Android;
			Application.systemLanguage = SystemLanguage.English;
			Application.loadedLevelName = string.Empty;
			QualitySettings.SetQualityLevel(0);
			LayerMask.Reset();
			if (onReset != null)
				onReset();
		}

		// A scene a level load builds: the builder creates its objects, which wake once all exist.
		public static void RegisterScene(string sceneName, System.Action builder)
		{
			sceneBuilders[sceneName] = builder;
		}

		// What Resources.Load returns for the path (a prefab made with Prefab, a clip, ...).
		public static void RegisterResource(string path, Object asset)
		{
			resources[path] = asset;
		}

		// Runs the builder as a scene does: its components wake after it returns, with their
		// public fields set.
		public static void Build(System.Action builder)
		{
			BeginBuild();
			try {
				builder();
			} finally {
				EndBuild();
			}
		}

		// An asset object tree: not in the scene, never woken; Instantiate makes live copies.
		public static GameObject Prefab(Func<GameObject> builder)
		{
			bool wasBuildingPrefab = buildingPrefab;
			buildingPrefab = true;
			try {
				return builder();
			} finally {
				buildingPrefab = wasBuildingPrefab;
			}
		}

		// Advances one frame by the given (unscaled) seconds.
		public static void Step(float seconds)
		{
			Time.Advance(seconds);
			RunStarts();
			// Unity runs FixedUpdate at its fixed timestep, zero or more times a frame; each Step
			// here calls it exactly once, whatever the seconds.
			foreach (MonoBehaviour script in Running())
				Call(script, "FixedUpdate", null);
			if (Time.deltaTime > 0f)
				foreach (GameObject go in SceneObjects()) {
					Rigidbody body = go.GetComponent<Rigidbody>();
					if (body != null && go.activeInHierarchy)
						body.Step(Time.deltaTime);
				}
			foreach (MonoBehaviour script in Running())
				Call(script, "Update", null);
			foreach (MonoBehaviour script in Running())
				Call(script, "LateUpdate", null);
			GUI.BeginFrame();
			// Unity calls OnGUI several times a frame, once for each GUI event such as layout and
			// repaint; here it is called once per Step.
			foreach (MonoBehaviour script in Running())
				Call(script, "OnGUI", null);
			// Coroutines resume here, after LateUpdate and OnGUI, while Unity resumes those
			// waiting a frame between Update and LateUpdate.
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.Ready())
					c.MoveNext();
			coroutines.RemoveAll(delegate(Coroutine c) { return c.done; });
			foreach (Invocation i in invokes.ToArray()) {
				if (!invokes.Contains(i) || i.time > Time.time)
					continue;
				if (i.script == null) {
					invokes.Remove(i);
					continue;
				}
				if (i.repeat >= 0f)
					i.time += i.repeat;
				else
					invokes.Remove(i);
				// An Invoke whose object is inactive is still used up or rescheduled, but its
				// method is not called.
				if (i.script.gameObject.activeInHierarchy)
					Invoke(i.script, i.method, null);
			}
			foreach (Object o in pendingDestroys.ToArray())
				DestroyNow(o);
			pendingDestroys.Clear();
			Input.EndFrame();
			if (pendingScene != null)
				LoadPendingScene();
		}

		// Steps frames of the given length until the seconds have passed.
		public static void Run(float seconds, float frame)
		{
			for (float t = 0f; t < seconds - 0.0001f; t += frame)
				Step(frame);
		}

		internal static IEnumerable<GameObject> SceneObjects()
		{
			return objects.ToArray();
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> running = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components) {
					MonoBehaviour script = c as MonoBehaviour;
					if (script != null && script.started && script.enabledFlag && !script.destroyed && go.activeInHierarchy)
						running.Add(script);
				}
			return running;
		}

		static void RunStarts()
		{
			// Scripts woken by another script's Start are started in a later pass of the same
			// frame, up to ten passes; any still left start on the next Step.
			for (int pass = 0; pass < 10; pass++) {
				List<MonoBehaviour> waiting = new List<MonoBehaviour>();
				foreach (GameObject go in objects.ToArray())
					foreach (Component c in go.components) {
						MonoBehaviour script = c as MonoBehaviour;
						if (script != null && script.awoken && !script.started && script.enabledFlag && go.activeInHierarchy)
							waiting.Add(script);
					}
				if (waiting.Count == 0)
					return;
				foreach (MonoBehaviour script in waiting) {
					if (script.started || script.destroyed)
						continue;
					script.started = true;
					MethodInfo start = FindMethod(script.GetType(), "Start", false);
					object result = start == null ? null : Run(script, start, null);
					if (result is IEnumerator)
						StartCoroutine(script, (IEnumerator)result, "Start");
				}
			}
		}

		internal static void BeginBuild()
		{
			buildDepth++;
		}

		internal static void EndBuild()
		{
			if (--buildDepth > 0)
				return;
			MonoBehaviour[] waking = toWake.ToArray();
			toWake.Clear();
			foreach (MonoBehaviour script in waking)
				if (!script.awoken && !script.destroyed && script.gameObject.activeInHierarchy)
					Wake(script);
		}

		internal static void Added(Component c)
		{
			MonoBehaviour script = c as MonoBehaviour;
			if (script == null || c.gameObject.isPrefab)
				return;
			if (buildDepth > 0)
				toWake.Add(script);
			else if (c.gameObject.activeInHierarchy)
				Wake(script);
		}

		static void Wake(MonoBehaviour script)
		{
			script.awoken = true;
			Call(script, "Awake", null);
			if (script.enabledFlag && !script.destroyed && script.gameObject.activeInHierarchy)
				Call(script, "OnEnable", null);
		}

		internal static void Activate(List<Behaviour> scripts)
		{
			if (buildDepth > 0) {
				foreach (Behaviour b in scripts)
					if (!((MonoBehaviour)b).awoken)
						toWake.Add((MonoBehaviour)b);
				return;
			}
			foreach (Behaviour b in scripts) {
				MonoBehaviour script = (MonoBehaviour)b;
				if (!script.gameObject.activeInHierarchy || script.destroyed)
					continue;
				if (!script.awoken)
					Wake(script);
				else if (script.enabledFlag)
					Call(script, "OnEnable", null);
			}
		}

		internal static void Deactivate(List<Behaviour> scripts)
		{
			foreach (Behaviour b in scripts)
				Call((MonoBehaviour)b, "OnDisable", null);
			foreach (Coroutine c in coroutines)
				if (!c.owner.gameObject.activeInHierarchy)
					c.done = true;
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed)
				return;
			GameObject go = o as GameObject;
			if (go != null) {
				foreach (Transform child in go.transform.children.ToArray())
					DestroyNow(child.gameObject);
				bool active = go.activeInHierarchy;
				foreach (Component c in go.components.ToArray())
					DestroyComponent(c, active);
				if (go.transform.parent != null)
					go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
				go.destroyed = true;
				return;
			}
			Component component = o as Component;
			if (component != null) {
				if (component is Transform)
					return;
				DestroyComponent(component, component.gameObject.activeInHierarchy);
				component.gameObject.components.Remove(component);
				return;
			}
			o.destroyed = true;
		}

		static void DestroyComponent(Component c, bool active)
		{
			MonoBehaviour script = c as MonoBehaviour;
			if (script != null && script.awoken) {
				if (active && script.enabledFlag)
					Call(script, "OnDisable", null);
				Call(script, "OnDestroy", null);
			}
			c.destroyed = true;
			coroutines.RemoveAll(delegate(Coroutine r) { return r.owner == c; });
			invokes.RemoveAll(delegate(Invocation i) { return i.script == c; });
		}

		internal static void LoadLevel(string sceneName, AsyncOperation operation)
		{
			pendingScene = sceneName;
			pendingOperation = operation;
		}

		static void LoadPendingScene()
		{
			string sceneName = pendingScene;
			AsyncOperation operation = pendingOperation;
			pendingScene = null;
			pendingOperation = null;
			Application.loadedLevelName = sceneName;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keepOnLoad)
					DestroyNow(go);
			// A scene with no registered builder loads empty, while Unity would report that the
			// scene cannot be loaded.
			System.Action builder;
			if (sceneBuilders.TryGetValue(sceneName, out builder))
				Build(builder);
			if (operation != null)
				operation.Complete();
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine(owner, routine, methodName);
			coroutines.Add(c);
			c.MoveNext();
			return c;
		}

		// Calls a message if the script has it; false when it has none.
		internal static bool Call(MonoBehaviour script, string methodName, object value)
		{
			MethodInfo m = FindMethod(script.GetType(), methodName, value != null);
			if (m == null)
				return false;
			Run(script, m, value);
			return true;
		}

		// Calls a method by name, as Invoke and StartCoroutine(string) do, and returns its result.
		internal static object Invoke(MonoBehaviour script, string methodName, object value)
		{
			MethodInfo m = FindMethod(script.GetType(), methodName, value != null);
			if (m == null) {
				Debug.LogError("Trying to Invoke method: " + script.GetType().Name + "." + methodName + " couldn't be called.");
				return null;
			}
			return Run(script, m, value);
		}

		static object Run(MonoBehaviour script, MethodInfo m, object value)
		{
			try {
				return m.Invoke(script, m.GetParameters().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				LogException(e.InnerException);
			}
			return null;
		}

		internal static void LogException(Exception e)
		{
			Debug.Write("Exception: ", e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		static MethodInfo FindMethod(Type type, string methodName, bool withValue)
		{
			string key = type.FullName + ":" + methodName + ":" + withValue;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					int count = m.GetParameters().Length;
					if (m.Name == methodName && (count == 0 || count == 1 && withValue) && (found == null || count == 1)) {
						found = m;
						if (count == 1 || !withValue)
							break;
					}
				}
			methods[key] = found;
			return found;
		}

		internal static Type FindType(string typeName)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				Type t = a.GetType(typeName) ?? a.GetType("UnityEngine." + typeName);
				if (t != null && typeof(Component).IsAssignableFrom(t))
					return t;
			}
			return null;
		}
	}
}
