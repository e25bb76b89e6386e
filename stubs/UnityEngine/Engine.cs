// Stand-in for the Unity engine's player loop, for the host that runs the scripts here: it keeps the objects,
// registers and loads scenes, calls the scripts' messages in Unity's order, clones prefabs, destroys objects
// at the end of the frame and runs coroutines. Not a Unity API: the host and the tests call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, KeyValuePair<int, Action>> scenes = new Dictionary<string, KeyValuePair<int, Action>>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static List<Action> posted = new List<Action>();
		static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static bool building;
		static float fixedClock;
		internal static string pendingScene;

		public static float FrameTime = 1f / 60f;
		public static Action<string> Log = Console.WriteLine;
		public static List<string> OpenedUrls = new List<string>();
		public static List<string> Errors = new List<string>();
		public static bool QuitRequested;

		public static void Reset()
		{
			objects = new List<GameObject>();
			scenes.Clear();
			posted = new List<Action>();
			destroyQueue = new List<KeyValuePair<Object, float>>();
			pendingScene = null;
			fixedClock = 0;
			OpenedUrls = new List<string>();
			Errors = new List<string>();
			QuitRequested = false;
			Time.Reset();
			Input.Reset();
			Application.Reset();
			Screen.width = 1280;
			Screen.height = 720;
			SystemInfo.supportsAccelerometer = false;
			AudioListener.pause = false;
			Physics2D.Reset();
			UnityEngine.Analytics.Analytics.Reset();
			UnityEngine.Cloud.Analytics.UnityAnalytics.Reset();
			UnityEngine.Advertisements.Advertisement.Reset();
			UnityEngine.EventSystems.EventSystem.Reset();
			PlayerPrefs.Open(null);
			// Each reset seeds Random with 1, so every run draws the same numbers, while Unity
			// seeds it differently each time the player starts.
			Random.InitState(1);
		}

		public static void Seed(int seed) { Random.InitState(seed); }

		public static string PrefsFile { get { return PlayerPrefs.file; } set { PlayerPrefs.Open(value); } }

		public static void RegisterScene(string name, int index, Action build)
		{
			scenes[name] = new KeyValuePair<int, Action>(index, build);
		}

		internal static string SceneName(int index)
		{
			return scenes.Where(s => s.Value.Key == index).Select(s => s.Key).FirstOrDefault();
		}

		public static void LoadNow(string scene) { pendingScene = scene; LoadPending(); }

		public static void Post(Action action) { posted.Add(action); }

		public static GameObject Prefab(string name)
		{
			var go = new GameObject(name);
			go.asset = true;
			return go;
		}

		public static bool IsAsset(GameObject go) { return go.transform.root.gameObject.asset; }

		public static IEnumerable<GameObject> SceneObjects
		{
			get { return objects.Where(go => !go.destroyed && !IsAsset(go)).ToArray(); }
		}

		static IEnumerable<MonoBehaviour> Behaviours(bool enabledOnly)
		{
			foreach (GameObject go in SceneObjects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && !c.destroyed && (!enabledOnly || ((MonoBehaviour)c).enabled)) yield return (MonoBehaviour)c;
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		public static void Seconds(float t) { Frames(Math.Max(1, (int)Math.Ceiling(t / FrameTime - 1e-4))); }

		public static void Frame()
		{
			Time.BeginFrame(FrameTime);
			List<Action> now = posted;
			posted = new List<Action>();
			foreach (Action a in now)
			{
				try { a(); }
				catch (Exception e) { Report(e, "service callback"); }
			}
			foreach (MonoBehaviour mb in Behaviours(true))
				if (mb.awoken && !mb.started && mb.isActiveAndEnabled) { mb.started = true; Call(mb, "Start", null); }
			fixedClock += Time.deltaTime;
			while (fixedClock >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
			{
				fixedClock -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				Broadcast("FixedUpdate");
				Physics2D.Step(Time.fixedDeltaTime);
				Time.inFixedStep = false;
			}
			Broadcast("Update");
			foreach (MonoBehaviour mb in Behaviours(false))
				foreach (Coroutine co in mb.coroutines.ToArray()) co.Step();
			foreach (GameObject go in SceneObjects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is Behaviour && ((Behaviour)c).enabled && !c.destroyed) c.EngineUpdate();
			Broadcast("LateUpdate");
			Broadcast("OnGUI");
			DestroyDue();
			PlayerPrefs.Flush();
			LoadPending();
			Input.EndFrame();
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour mb in Behaviours(true))
				if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Call(mb, message, null);
		}

		static MethodInfo Method(Type type, string name)
		{
			var key = Tuple.Create(type, name);
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			methods[key] = m;
			return m;
		}

		// Calls a script's method by name, with any access, passing the argument when the method takes one.
		internal static bool Call(Component target, string name, object arg)
		{
			MethodInfo m = Method(target.GetType(), name);
			if (m == null) return false;
			object result = null;
			try
			{
				result = m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null);
			}
			catch (TargetInvocationException e) { Report(e.InnerException, target.GetType().Name + "." + name); }
			// Any message that returns an IEnumerator is run as a coroutine here, including Awake
			// and Update, while Unity allows that only for some messages such as Start and reports
			// an error for the others.
			if (result is IEnumerator && target is MonoBehaviour) ((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
			return true;
		}

		// A script's exception is logged and the frame goes on, as in Unity.
		internal static void Report(Exception e, string where)
		{
			string line = e.GetType().Name + " in " + where + ": " + e.Message;
			Errors.Add(line + "\n" + e.StackTrace);
			Log(line);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null); }
			if (mb.enabled && !mb.destroyed) Call(mb, "OnEnable", null);
		}

		static void WakeTree(GameObject root)
		{
			foreach (MonoBehaviour mb in root.GetComponentsInChildren<MonoBehaviour>(false))
				if (!mb.awoken || mb.enabled) Wake(mb);
		}

		internal static void Added(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb != null && !building && c.gameObject.activeInHierarchy && !IsAsset(c.gameObject)) Wake(mb);
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			if (building || IsAsset(go)) return;
			if (active) WakeTree(go);
			else
				foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
					if (mb.awoken && mb.enabled) Call(mb, "OnDisable", null);
		}

		internal static void EnabledChanged(MonoBehaviour mb, bool enabled)
		{
			if (building) return;
			if (enabled) Wake(mb);
			else Call(mb, "OnDisable", null);
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneTree(source, map);
			root.name = source.name + "(Clone)";
			foreach (Object o in map.Values.ToArray())
				if (o is Component) Remap(o, map);
			Transform t = root.transform;
			t.parentTransform = null;
			t.localPos = position ?? source.transform.position;
			t.localRot = rotation ?? source.transform.rotation;
			if (!building && root.activeInHierarchy) WakeTree(root);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name, true);
			go.tag = source.tag;
			go.layer = source.layer;
			go.activeFlag = source.activeFlag;
			map[source] = go;
			foreach (Component c in source.components)
			{
				var copy = (Component)c.ShallowCopy();
				copy.owner = go;
				go.components.Add(copy);
				map[c] = copy;
				if (copy is Transform) go.transform = (Transform)copy;
			}
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, map);
			return go;
		}

		// Gives a cloned component its own copies of arrays and collections, with references into the cloned
		// hierarchy pointed at the clone's objects.
		static void Remap(Object copy, Dictionary<Object, Object> map)
		{
			// Every field is walked here, private ones without serialization included, so those
			// keep the source's values in the clone; Unity's Instantiate copies only serialized
			// fields and gives the others their initial values.
			for (Type t = copy.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(copy);
					if (v is Object) { Object o; if (map.TryGetValue((Object)v, out o)) f.SetValue(copy, o); }
					else if (v is Array)
					{
						var a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++)
						{
							Object o;
							if (a.GetValue(i) is Object && map.TryGetValue((Object)a.GetValue(i), out o)) a.SetValue(o, i);
						}
						f.SetValue(copy, a);
					}
					else if (v is ICollection && v.GetType().IsGenericType)
					{
						object c = Activator.CreateInstance(v.GetType(), v);
						var list = c as IList;
						if (list != null)
							for (int i = 0; i < list.Count; i++)
							{
								Object o;
								if (list[i] is Object && map.TryGetValue((Object)list[i], out o)) list[i] = o;
							}
						f.SetValue(copy, c);
					}
				}
			var mb = copy as MonoBehaviour;
			if (mb != null) { mb.awoken = false; mb.started = false; mb.coroutines = new List<Coroutine>(); }
		}

		internal static void QueueDestroy(Object obj, float delay)
		{
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void DestroyDue()
		{
			var due = destroyQueue.Where(d => d.Value <= Time.time + 1e-5f).ToList();
			destroyQueue.RemoveAll(d => due.Contains(d));
			foreach (var d in due) DestroyNow(d.Key);
		}

		// An enabled behaviour of an active object is disabled before it is destroyed, as in Unity.
		static void Disable(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb != null && mb.awoken && mb.enabled && c.gameObject.activeInHierarchy) Call(mb, "OnDisable", null);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			var go = obj as GameObject;
			if (go == null)
			{
				var c = (Component)obj;
				Disable(c);
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call(c, "OnDestroy", null);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			foreach (Component c in go.components.ToArray())
			{
				Disable(c);
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call(c, "OnDestroy", null);
			}
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
			objects.Remove(go);
		}

		static void LoadPending()
		{
			string name = pendingScene;
			if (name == null) return;
			pendingScene = null;
			KeyValuePair<int, Action> scene;
			if (!scenes.TryGetValue(name, out scene))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered with the host.");
				return;
			}
			foreach (GameObject go in SceneObjects)
				if (go.transform.parentTransform == null && !go.keep) DestroyNow(go);
			destroyQueue.RemoveAll(d => d.Key.destroyed);
			Application.loadedLevel = scene.Key;
			Application.loadedLevelName = name;
			building = true;
			try { scene.Value(); }
			catch (Exception e) { Report(e, "scene builder " + name); }
			finally { building = false; }
			foreach (MonoBehaviour mb in Behaviours(false))
				if (!mb.awoken) Wake(mb);
			foreach (MonoBehaviour mb in Behaviours(false))
				Call(mb, "OnLevelWasLoaded", scene.Key);
		}
	}
}
