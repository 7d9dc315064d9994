// Stand-in for Unity's engine (UnityEngine): the player loop around the scripts, driven by Host and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// What the Unity player does around the scripts: frame loop, scene loads, prefs file, registered prefabs.
	/// Frame order in Step: (1) time advances (and input is sampled); (2) Start for live behaviours
	/// that have not started; (3) FixedUpdate when timeScale &gt; 0; (4) trigger messages; (5) Update;
	/// (6) due Invokes; (7) coroutines; then legacy animations advance; (8) LateUpdate; (9) pending
	/// Destroys; (10) pending level loads. Messages are found by name on the script's class and its
	/// bases, any access; an exception in one is logged and the loop goes on, as in Unity.
	/// </summary>
	public static class Engine {

		/// <summary>
		/// One frame = one fixed step (Time.fixedDeltaTime).
		/// </summary>
		public static float frameStep = 0.02f;
		/// <summary>
		/// Creates the objects of the level with that name (Host/test). Awake/OnEnable of what it creates
		/// run once it returns, so they see the whole level and the fields it set, as in Unity.
		/// </summary>
		public static Action<string> sceneLoader;
		/// <summary>
		/// Build order, for LoadLevel(int) and Application.loadedLevel. When null, a level loaded by
		/// name gets index -1.
		/// </summary>
		public static string[] levelNames;
		/// <summary>
		/// null: PlayerPrefs only in memory; else loaded from and saved to this file.
		/// </summary>
		public static string prefsFile;
		/// <summary>
		/// Resources.Load reads data files here.
		/// </summary>
		public static string resourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
		/// <summary>
		/// Set by Application.Quit.
		/// </summary>
		public static bool quitRequested;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		/// <summary>
		/// Application.internetReachability; a test may take the device offline.
		/// </summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>
		/// Input.touches / touchCount / GetTouch for the current frame.
		/// </summary>
		public static List<Touch> touches = new List<Touch>();
		public static Vector3 mousePosition;
		/// <summary>
		/// Button 0 held; GetMouseButtonDown/Up come from its change between frames.
		/// </summary>
		public static bool mouseButton;
		/// <summary>
		/// Keys held; GetKeyDown/Up come from the change since the last frame.
		/// </summary>
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 acceleration;

		/// <summary>
		/// Every GameObject in the scene, in creation order.
		/// </summary>
		internal static readonly List<GameObject> world = new List<GameObject>();
		/// <summary>
		/// Registered prefabs and bundle objects: out of the scene, kept across level loads.
		/// </summary>
		private static readonly List<GameObject> assets = new List<GameObject>();
		internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		internal static readonly List<Object> pendingDestroys = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		private static readonly List<LevelLoad> loads = new List<LevelLoad>();
		private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		/// <summary>
		/// While above 0 (a level being created), Awake and OnEnable wait.
		/// </summary>
		private static int deferAwake;

		/// <summary>
		/// Runs one frame.
		/// </summary>
		public static void Step() {
			Time.unscaledTime += frameStep;
			Time.gameTime += frameStep * Time.timeScale;
			Time.frames++;
			Input.Sample();

			foreach (MonoBehaviour behaviour in Behaviours()) {
				if (behaviour.live && !behaviour.started) {
					behaviour.started = true;
					IEnumerator routine = Send(behaviour, "Start") as IEnumerator;
					if (routine != null)
						behaviour.StartCoroutine(routine);
				}
			}

			if (Time.timeScale > 0f) {
				Time.inFixedUpdate = true;
				try {
					SendToStarted("FixedUpdate");
				} finally {
					Time.inFixedUpdate = false;
				}
			}

			Physics.CheckTriggers();

			SendToStarted("Update");

			foreach (PendingInvoke call in invokes.ToArray()) {
				if (call.due > Time.gameTime + 1e-5)
					continue;
				invokes.Remove(call);
				if (Object.IsNull(call.target) || call.target.dying)
					continue;
				MethodInfo method = FindMessage(call.target.GetType(), call.methodName, null);
				if (method == null)
					Debug.LogError("Trying to Invoke method: " + call.target.GetType().Name + "." + call.methodName + " couldn't be called.");
				else
					Call(call.target, method, null);
			}

			foreach (Coroutine coroutine in coroutines.ToArray()) {
				if (coroutine.done)
					continue;
				MonoBehaviour owner = coroutine.owner;
				if (Object.IsNull(owner) || owner.dying || !owner.gameObject.inWorld || !owner.gameObject.activeInHierarchy)
					coroutine.Stop();
				else if (coroutine.Ready())
					coroutine.Resume();
			}

			foreach (GameObject go in world.ToArray()) {
				foreach (Component component in go.components.ToArray()) {
					Animation animation = component as Animation;
					if (animation != null && animation.live)
						animation.Advance(Time.deltaTime);
				}
			}

			SendToStarted("LateUpdate");

			while (pendingDestroys.Count > 0) {
				Object[] batch = pendingDestroys.ToArray();
				pendingDestroys.Clear();
				foreach (Object obj in batch)
					obj.DestroyNow();
			}

			while (loads.Count > 0) {
				LevelLoad load = loads[0];
				loads.RemoveAt(0);
				CarryOut(load);
			}
		}

		/// <summary>
		/// Step() until seconds of unscaled time have passed or Application.Quit was called.
		/// </summary>
		public static void Run(float seconds) {
			double end = Time.unscaledTime + seconds - frameStep * 0.001;
			while (!quitRequested && Time.unscaledTime < end)
				Step();
		}

		/// <summary>
		/// For tests: destroys every object at once (OnDisable/OnDestroy are sent; no DontDestroyOnLoad
		/// survivors, registered prefabs too) and clears time, invokes, coroutines, PlayerPrefs (memory;
		/// prefsFile is read again on next use), input, registered prefabs and bundles, sceneLoader,
		/// levelNames, quitRequested, Screen size, language and the loaded level.
		/// </summary>
		public static void Reset() {
			deferAwake = 0;
			loads.Clear();
			pendingDestroys.Clear();
			foreach (GameObject go in world.ToArray()) {
				if (go.transform.parent == null)
					go.DestroyNow();
			}
			foreach (GameObject go in assets.ToArray())
				go.DestroyNow();
			world.Clear();
			assets.Clear();
			pendingDestroys.Clear();
			invokes.Clear();
			coroutines.Clear();
			loads.Clear();
			prefabs.Clear();

			frameStep = 0.02f;
			Time.Reset();
			PlayerPrefs.Reset();
			Input.Reset();
			touches = new List<Touch>();
			mousePosition = Vector3.zero;
			mouseButton = false;
			keys = new HashSet<KeyCode>();
			axes = new Dictionary<string, float>();
			acceleration = Vector3.zero;
			Resources.Reset();
			AssetBundle.Reset();
			Physics.Reset();
			Application.Reset();
			Screen.Reset();
			sceneLoader = null;
			levelNames = null;
			quitRequested = false;
			systemLanguage = SystemLanguage.English;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}

		/// <summary>
		/// What Resources.Load(path) returns for non-text assets. A GameObject (or a component's
		/// GameObject) leaves the scene and becomes an asset: no messages, not found by Find, kept
		/// across level loads; Instantiate copies it into the scene.
		/// </summary>
		public static void RegisterPrefab(string path, Object prefab) {
			prefabs[path] = prefab;
			MakeAsset(prefab);
		}

		/// <summary>
		/// OnApplicationPause(paused) to every live behaviour.
		/// </summary>
		public static void SendApplicationPause(bool paused) {
			foreach (MonoBehaviour behaviour in Behaviours()) {
				if (behaviour.live)
					Send(behaviour, "OnApplicationPause", paused);
			}
		}

		/// <summary>
		/// OnApplicationQuit() to every live behaviour, then PlayerPrefs are saved, as Unity does on quit.
		/// </summary>
		public static void SendApplicationQuit() {
			foreach (MonoBehaviour behaviour in Behaviours()) {
				if (behaviour.live)
					Send(behaviour, "OnApplicationQuit");
			}
			PlayerPrefs.Save();
		}

		internal static void AddToWorld(GameObject go) {
			go.inWorld = true;
			world.Add(go);
		}

		internal static void MakeAsset(Object obj) {
			Component component = obj as Component;
			GameObject go = component != null ? component.gameObject : obj as GameObject;
			if (go == null || assets.Contains(go))
				return;
			go.transform.SetParentRaw(null);
			foreach (Transform t in go.Collect<Transform>(true, true, false)) {
				t.gameObject.inWorld = false;
				world.Remove(t.gameObject);
			}
			go.RefreshTree();
			assets.Add(go);
		}

		/// <summary>
		/// Brings one component's life cycle up to date: Awake the first time its object is active in
		/// the scene, then OnEnable/OnDisable as it becomes live (enabled on an active object) or stops
		/// being; its coroutines stop when its object is no longer active.
		/// </summary>
		internal static void Refresh(Component component) {
			GameObject go = component.owner;
			bool active = !component.destroyed && !component.dying && go.inWorld && go.activeInHierarchy;
			if (active && !component.awoken && deferAwake == 0) {
				component.awoken = true;
				Send(component, "Awake");
				active = !component.destroyed && !component.dying && go.inWorld && go.activeInHierarchy;
			}
			Behaviour behaviour = component as Behaviour;
			bool live = active && component.awoken && (behaviour == null || behaviour.enabledFlag);
			if (live && !component.live) {
				component.live = true;
				Send(component, "OnEnable");
			} else if (!live && component.live) {
				component.live = false;
				Send(component, "OnDisable");
			}
			if (!active && component is MonoBehaviour) {
				foreach (Coroutine coroutine in coroutines.ToArray()) {
					if (coroutine.owner == component)
						coroutine.Stop();
				}
			}
		}

		internal static void AddInvoke(MonoBehaviour target, string methodName, float time) {
			invokes.Add(new PendingInvoke(target, methodName, Time.gameTime + time));
		}

		internal static AsyncOperation RequestLoad(int index, bool additive) {
			if (levelNames == null || index < 0 || index >= levelNames.Length) {
				Debug.LogError("Level '" + index + "' couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			return Enqueue(levelNames[index], index, additive);
		}

		internal static AsyncOperation RequestLoad(string levelName, bool additive) {
			int index = levelNames == null ? -1 : Array.IndexOf(levelNames, levelName);
			if (levelNames != null && index < 0) {
				Debug.LogError("Level '" + levelName + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			return Enqueue(levelName, index, additive);
		}

		private static AsyncOperation Enqueue(string levelName, int index, bool additive) {
			LevelLoad load = new LevelLoad(levelName, index, additive);
			loads.Add(load);
			return load.operation;
		}

		/// <summary>
		/// Non-additive: every object not kept by DontDestroyOnLoad is destroyed first, and afterwards
		/// loadedLevel follows and OnLevelWasLoaded(index) is sent to every live behaviour.
		/// </summary>
		private static void CarryOut(LevelLoad load) {
			if (!load.additive) {
				foreach (GameObject go in world.ToArray()) {
					if (go.transform.parent == null && !go.keepOnLoad)
						go.DestroyNow();
				}
			}
			deferAwake++;
			try {
				if (sceneLoader != null)
					sceneLoader(load.levelName);
			} finally {
				deferAwake--;
			}
			foreach (GameObject go in world.ToArray())
				go.RefreshComponents();
			if (!load.additive) {
				Application.currentLevel = load.index;
				Application.currentLevelName = load.levelName;
				Time.levelLoadTime = Time.gameTime;
				foreach (MonoBehaviour behaviour in Behaviours()) {
					if (behaviour.live)
						Send(behaviour, "OnLevelWasLoaded", load.index);
				}
			}
			load.operation.finished = true;
		}

		private static List<MonoBehaviour> Behaviours() {
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in world) {
				foreach (Component component in go.components) {
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour != null)
						behaviours.Add(behaviour);
				}
			}
			return behaviours;
		}

		private static void SendToStarted(string message) {
			foreach (MonoBehaviour behaviour in Behaviours()) {
				if (behaviour.live && behaviour.started)
					Send(behaviour, message);
			}
		}

		internal static object Send(Component component, string message) {
			MethodInfo method = FindMessage(component.GetType(), message, null);
			return method == null ? null : Call(component, method, null);
		}

		/// <summary>
		/// A message with one argument; a method of that name without parameters takes it too, as in
		/// Unity (SoundManager's OnLevelWasLoaded()).
		/// </summary>
		internal static object Send(Component component, string message, object argument) {
			MethodInfo method = FindMessage(component.GetType(), message, argument);
			if (method == null)
				return null;
			return Call(component, method, method.GetParameters().Length == 1 ? new object[] { argument } : null);
		}

		private static object Call(Component component, MethodInfo method, object[] arguments) {
			try {
				return method.Invoke(component, arguments);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		/// <summary>
		/// The method of that name on the class or its bases (the game's classes, not the engine's),
		/// taking the argument (or nothing), whatever its access; null when there is none.
		/// </summary>
		private static MethodInfo FindMessage(Type type, string message, object argument) {
			Dictionary<string, MethodInfo> known;
			if (!messages.TryGetValue(type, out known)) {
				known = new Dictionary<string, MethodInfo>();
				messages[type] = known;
			}
			MethodInfo found;
			if (known.TryGetValue(message, out found))
				return found;
			for (Type t = type; t != null && found == null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType) {
				MethodInfo withoutParameters = null;
				foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (method.Name != message || method.IsGenericMethodDefinition)
						continue;
					ParameterInfo[] parameters = method.GetParameters();
					if (parameters.Length == 0)
						withoutParameters = method;
					else if (argument != null && parameters.Length == 1 && parameters[0].ParameterType.IsInstanceOfType(argument))
						found = method;
				}
				if (found == null)
					found = withoutParameters;
			}
			known[message] = found;
			return found;
		}

		/// <summary>
		/// An Invoke waiting for its game time.
		/// </summary>
		private sealed class PendingInvoke {
			public readonly MonoBehaviour target;
			public readonly string methodName;
			public readonly double due;

			public PendingInvoke(MonoBehaviour target, string methodName, double due) {
				this.target = target;
				this.methodName = methodName;
				this.due = due;
			}
		}

		/// <summary>
		/// A level load waiting for the end of the frame.
		/// </summary>
		private sealed class LevelLoad {
			public readonly string levelName;
			public readonly int index;
			public readonly bool additive;
			public readonly AsyncOperation operation = new AsyncOperation();

			public LevelLoad(string levelName, int index, bool additive) {
				this.levelName = levelName;
				this.index = index;
				this.additive = additive;
			}
		}
	}
}
