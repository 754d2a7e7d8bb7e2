// Stand-in for the Unity engine (not the real UnityEngine): the player loop that the host drives.
// It keeps the scene's objects, runs Awake, Start, FixedUpdate and Update in the order the scripts
// were made, delivers clicks, destroys objects and loads the scenes that the host registered.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> sObjects = new List<GameObject>();
		internal static List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
		internal static bool sBuildingAsset;
		internal static bool sDeferAwake;
		internal static double sTime;
		internal static double sLevelLoadTime;
		internal static string sLoadedLevel = "";
		internal static string sPendingLevel;

		static readonly Dictionary<string, Action> sScenes = new Dictionary<string, Action>();
		static readonly List<KeyValuePair<Object, double>> sDestroyQueue = new List<KeyValuePair<Object, double>>();
		static readonly List<GameObject> sClicks = new List<GameObject>();
		static readonly HashSet<string> sReported = new HashSet<string>();

		/// <summary>Set by Application.Quit: the host ends the run.</summary>
		public static bool QuitRequested { get; internal set; }
		public static IList<GameObject> Objects { get { return sObjects.AsReadOnly(); } }

		/// <summary>Forgets every object, scene, asset and input: a fresh engine.</summary>
		public static void Reset()
		{
			foreach (GameObject go in sObjects.ToArray()) DestroyNow(go);
			sObjects.Clear();
			sBehaviours.Clear();
			sScenes.Clear();
			sDestroyQueue.Clear();
			sClicks.Clear();
			Resources.sAssets.Clear();
			Input.Clear();
			sTime = sLevelLoadTime = 0;
			sLoadedLevel = "";
			sPendingLevel = null;
			QuitRequested = false;
		}

		public static void RegisterScene(string name, Action build) { sScenes[name] = build; }

		/// <summary>Builds an asset (a prefab) that is not in the scene; path null keeps it unregistered.</summary>
		public static GameObject Prefab(string path, string name, Action<GameObject> build)
		{
			sBuildingAsset = true;
			try {
				GameObject go = new GameObject(name);
				build(go);
				if (path != null) Resources.sAssets[path] = go;
				return go;
			} finally {
				sBuildingAsset = false;
			}
		}

		/// <summary>Destroys what DontDestroyOnLoad does not keep and builds the scene; scripts wake once it all exists.</summary>
		public static void LoadScene(string name)
		{
			Action build;
			if (!sScenes.TryGetValue(name, out build)) {
				Console.Error.WriteLine("Scene '" + name + "' couldn't be loaded: it is not registered.");
				return;
			}
			foreach (GameObject go in sObjects.ToArray())
				if (go.transform.parent == null && !go.mKeep) DestroyNow(go);
			sLoadedLevel = name;
			sLevelLoadTime = sTime;
			sDeferAwake = true;
			try { build(); } finally { sDeferAwake = false; }
			foreach (MonoBehaviour mb in sBehaviours.ToArray())
				if (!mb.mAwoken && !mb.mDestroyed && mb.gameObject.activeInHierarchy) Awake(mb);
		}

		/// <summary>A click on the object in the next frame: OnMouseDown, OnMouseUp and OnClick.</summary>
		public static void Click(GameObject go) { sClicks.Add(go); }

		/// <summary>An object by name or path, inactive ones included, active ones first.</summary>
		public static GameObject Lookup(string nameOrPath)
		{
			string[] path = nameOrPath.Split(new[] { '/' }, 2);
			GameObject found = null;
			foreach (GameObject go in sObjects) {
				if (go.mName != path[0]) continue;
				Transform t = path.Length == 1 ? go.transform : go.transform.Find(path[1]);
				GameObject hit = t == null ? null : t.gameObject;
				if (hit != null && hit.activeInHierarchy) return hit;
				if (found == null) found = hit;
			}
			return found;
		}

		public static void Frame()
		{
			MonoBehaviour[] list = sBehaviours.ToArray();
			foreach (MonoBehaviour mb in list) {
				if (mb.mAwoken && !mb.mStarted && IsLive(mb)) {
					mb.mStarted = true;
					Call(mb, "Start", null);
				}
			}
			foreach (MonoBehaviour mb in list)
				if (mb.mStarted && IsLive(mb)) Call(mb, "FixedUpdate", null);
			GameObject[] clicks = sClicks.ToArray();
			sClicks.Clear();
			foreach (GameObject go in clicks) {
				Collider col = go == null ? null : go.GetComponent<Collider>();
				if (col == null || !col.enabled || !go.activeInHierarchy) continue;
				go.SendMessage("OnMouseDown");
				go.SendMessage("OnMouseUp");
				go.SendMessage("OnClick");
			}
			foreach (MonoBehaviour mb in list)
				if (mb.mStarted && IsLive(mb)) Call(mb, "Update", null);
			EndOfFrame();
		}

		static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, double> d in sDestroyQueue.ToArray()) {
				if (d.Value > sTime + 1e-6) continue;
				sDestroyQueue.Remove(d);
				GameObject go = d.Key as GameObject;
				if (go != null) DestroyNow(go);
				else if (!d.Key.mDestroyed) {
					Component c = (Component)d.Key;
					c.mDestroyed = true;
					c.gameObject.mComponents.Remove(c);
					sBehaviours.Remove(c as MonoBehaviour);
				}
			}
			sTime += Time.kStep;
			Input.EndOfFrame();
			string level = sPendingLevel;
			sPendingLevel = null;
			if (level != null) LoadScene(level);
		}

		static bool IsLive(MonoBehaviour mb) { return !mb.mDestroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if ((object)obj != null) sDestroyQueue.Add(new KeyValuePair<Object, double>(obj, sTime + t));
		}

		static void DestroyNow(GameObject go)
		{
			if (go.mDestroyed) return;
			foreach (Transform child in go.transform.mChildren.ToArray()) DestroyNow(child.gameObject);
			go.mDestroyed = true;
			foreach (Component c in go.mComponents) {
				c.mDestroyed = true;
				if (c is MonoBehaviour) sBehaviours.Remove((MonoBehaviour)c);
			}
			if (go.transform.mParent != null) go.transform.mParent.mChildren.Remove(go.transform);
			sObjects.Remove(go);
		}

		internal static void Awake(MonoBehaviour mb)
		{
			mb.mAwoken = true;
			Call(mb, "Awake", null);
		}

		internal static void AwakeTree(GameObject go)
		{
			if (sDeferAwake || go.mIsAsset) return;
			foreach (Component c in go.mComponents.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.mAwoken) Awake(mb);
			}
			foreach (Transform child in go.transform.mChildren.ToArray())
				if (child.gameObject.activeSelf) AwakeTree(child.gameObject);
		}

		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, map);
			copy.name = original.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			// References inside the copied hierarchy point at the copies, as in the engine.
			foreach (Object o in map.Values) {
				for (Type t = o.GetType(); t != typeof(Component) && t != typeof(GameObject); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object target = f.GetValue(o) as Object;
						Object mapped;
						if ((object)target != null && map.TryGetValue(target, out mapped)) f.SetValue(o, mapped);
					}
				}
			}
			if (copy.activeSelf) AwakeTree(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(original.name);
			go.mActiveSelf = original.mActiveSelf;
			go.tag = original.tag;
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localRotation = original.transform.localRotation;
			map[original] = go;
			map[original.transform] = go.transform;
			foreach (Component c in original.mComponents) {
				if (c is Transform) continue;
				Component cc = c.CloneComponent();
				cc.mGameObject = go;
				go.mComponents.Add(cc);
				map[c] = cc;
				MonoBehaviour mb = cc as MonoBehaviour;
				if (mb != null) {
					mb.mAwoken = mb.mStarted = false;
					sBehaviours.Add(mb);
				}
			}
			foreach (Transform child in original.transform.mChildren) {
				Transform ct = CloneTree(child.gameObject, map).transform;
				ct.mParent = go.transform;
				go.transform.mChildren.Add(ct);
			}
			return go;
		}

		static readonly Dictionary<string, MethodInfo[]> sMethods = new Dictionary<string, MethodInfo[]>();

		/// <summary>Runs a script's method by name, private ones included; an exception is written once to standard error.</summary>
		internal static void Call(MonoBehaviour mb, string method, object value)
		{
			Type type = mb.GetType();
			string key = type.FullName + "." + method;
			MethodInfo[] found;
			if (!sMethods.TryGetValue(key, out found)) {
				List<MethodInfo> all = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == method && m.GetParameters().Length <= 1) all.Add(m);
				sMethods[key] = found = all.ToArray();
			}
			MethodInfo chosen = null;
			foreach (MethodInfo m in found) {
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && value != null && ps[0].ParameterType.IsInstanceOfType(value)) { chosen = m; break; }
				if (ps.Length == 0 && chosen == null) chosen = m;
			}
			if (chosen == null) return;
			try {
				chosen.Invoke(mb, chosen.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Exception inner = e.InnerException;
				string where = inner.StackTrace == null ? "" : inner.StackTrace.Split('\n')[0].Trim();
				string report = key + ": " + inner.GetType().Name + ": " + inner.Message + " " + where;
				// Each distinct report is written only once, unlike Unity, which logs an exception
				// every time it is thrown.
				if (sReported.Add(report)) Console.Error.WriteLine(report);
			}
		}
	}

	public static class Time
	{
		/// <summary>
		/// Game time moves by a fixed 0.02 s per frame, so deltaTime is always 0.02 and
		/// realtimeSinceStartup is frames times 0.02. In Unity, both follow the real clock.
		/// </summary>
		internal const float kStep = 0.02f;
		public static float deltaTime { get { return kStep; } }
		public static float smoothDeltaTime { get { return kStep; } }
		public static float realtimeSinceStartup { get { return (float)Engine.sTime; } }
		public static float timeSinceLevelLoad { get { return (float)(Engine.sTime - Engine.sLevelLoadTime); } }
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.sLoadedLevel; } }
		public static void LoadLevel(string name) { Engine.sPendingLevel = name; }
		public static void Quit() { Engine.QuitRequested = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// DrawLine does nothing here, unlike Unity, which draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) {}
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> sAssets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object o;
			return sAssets.TryGetValue(path, out o) ? o : null;
		}

		/// <summary>Art that nobody registered comes back as a blank placeholder named after its path.</summary>
		public static Object Load(string path, Type type)
		{
			Object o = Load(path);
			if (o != null && type.IsInstanceOfType(o)) return o;
			// For a path with no asset, this stub returns a new empty Sprite or Texture, while
			// Unity returns null.
			if (type == typeof(Sprite)) return new Sprite { name = path };
			if (type == typeof(Texture)) return new Texture { name = path };
			return null;
		}
	}

	/// <summary>
	/// Only seven keys exist here, while Unity's KeyCode covers the whole keyboard, the mouse
	/// buttons and joysticks.
	/// </summary>
	public enum KeyCode { A, D, F, S, V, W, Escape }

	public static class Input
	{
		static readonly HashSet<KeyCode> sKeys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> sPrevKeys = new HashSet<KeyCode>();
		static readonly bool[] sButtons = new bool[3];
		static readonly bool[] sPrevButtons = new bool[3];
		static float sScroll;

		public static Vector3 mousePosition { get; set; }
		/// <summary>
		/// mousePresent is always true here; in Unity, it reports whether a mouse is connected.
		/// </summary>
		public static bool mousePresent { get { return true; } }
		public static bool GetKey(KeyCode key) { return sKeys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return sKeys.Contains(key) && !sPrevKeys.Contains(key); }
		public static bool GetMouseButton(int button) { return sButtons[button]; }
		public static bool GetMouseButtonDown(int button) { return sButtons[button] && !sPrevButtons[button]; }
		/// <summary>
		/// Every axis except the scroll wheel reads 0 here. Unity reads the axes set in its input
		/// manager, such as Horizontal, and throws for a name it doesn't have.
		/// </summary>
		public static float GetAxis(string axisName) { return axisName == "Mouse ScrollWheel" ? sScroll : 0; }

		// Set by the host, one frame at a time.
		public static void SetKey(KeyCode key, bool down) { if (down) sKeys.Add(key); else sKeys.Remove(key); }
		public static void SetMouseButton(int button, bool down) { sButtons[button] = down; }
		/// <summary>The wheel turns for the next frame only.</summary>
		public static void Scroll(float amount) { sScroll = amount; }

		internal static void EndOfFrame()
		{
			sPrevKeys.Clear();
			sPrevKeys.UnionWith(sKeys);
			Array.Copy(sButtons, sPrevButtons, 3);
			sScroll = 0;
		}

		internal static void Clear()
		{
			sKeys.Clear();
			Array.Clear(sButtons, 0, 3);
			EndOfFrame();
			mousePosition = Vector3.zero;
		}
	}

	public static class Physics
	{
		/// <summary>The nearest box of an enabled collider on an active object that the ray meets.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float best = distance;
			bool hit = false;
			foreach (GameObject go in Engine.sObjects) {
				// Only BoxColliders are tested here, while Unity's Raycast meets every kind of
				// collider.
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box == null || !box.enabled || !go.activeInHierarchy) continue;
				Vector3 c = go.transform.position + box.center, e = box.size * 0.5f;
				float tMin = 0, tMax = best;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++) {
					float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z;
					float d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
					float lo = (i == 0 ? c.x - e.x : i == 1 ? c.y - e.y : c.z - e.z), hi = lo + 2 * (i == 0 ? e.x : i == 1 ? e.y : e.z);
					if (Math.Abs(d) < 1e-8f) { miss = o < lo || o > hi; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					tMin = Math.Max(tMin, Math.Min(t1, t2));
					tMax = Math.Min(tMax, Math.Max(t1, t2));
					miss = tMin > tMax;
				}
				if (miss) continue;
				best = tMin;
				hit = true;
				hitInfo.collider = box;
				hitInfo.point = ray.GetPoint(tMin);
				hitInfo.distance = tMin;
			}
			return hit;
		}
	}
}
