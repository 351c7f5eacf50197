// Stand-in for the Unity engine: the player loop and the host's side of it. The host program (and the tests)
// register scenes built in code, load them, run frames, set the input and send the mouse messages, as the
// Unity player does; the scripts see only the Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> sObjects = new List<GameObject>();
		static Dictionary<string, Action> sScenes = new Dictionary<string, Action>();
		static Dictionary<(Type, string), MethodInfo> sMethods = new Dictionary<(Type, string), MethodInfo>();
		static List<Coroutine> sTimers = new List<Coroutine>();
		static List<(GameObject, double)> sDestroys = new List<(GameObject, double)>();
		static bool sbBuilding;
		static int sFrame;
		internal static double sTime => sFrame / 60.0;
		internal static string sNextScene;

		public static bool HasQuit { get; internal set; }
		public static string Scene { get; private set; }
		public static List<string> Errors { get; } = new List<string>();

		public static void Register(string scene, Action build) => sScenes[scene] = build;

		// everything goes: objects, timers, input, PlayerPrefs, the clock
		public static void Reset()
		{
			sObjects.Clear();
			sTimers.Clear();
			sDestroys.Clear();
			Physics.Reset();
			PlayerPrefs.sInts.Clear();
			Input.sAxes.Clear();
			Input.sKeys.Clear();
			ClearInput();
			Errors.Clear();
			sFrame = 0;
			sNextScene = null;
			HasQuit = false;
			Random.InitState(0);
		}

		// the scene goes (OnDestroy on what was live), the scene of that name is built, then all of it awakes
		public static void LoadScene(string name)
		{
			var old = sObjects.ToArray();
			foreach (GameObject go in old)
				if (go.transform.parent == null && !go.mbPrefab) DestroyNow(go);
			sObjects.Clear();
			sTimers.Clear();
			sDestroys.Clear();
			Physics.Reset();
			Scene = name;
			sbBuilding = true;
			try { sScenes[name](); }
			finally { sbBuilding = false; }
			foreach (GameObject go in sObjects.ToArray())
				if (go.transform.parent == null) Enter(go);
		}

		// a prefab: stays out of the scene and gets no calls; Instantiate makes live copies of it
		public static GameObject Prefab(GameObject go)
		{
			go.mbPrefab = true;
			return go;
		}

		internal static bool IsLive(GameObject go) =>
			!Object.IsNull(go) && !sbBuilding && !go.transform.root.gameObject.mbPrefab && go.activeInHierarchy;

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames && !HasQuit; i++) Frame();
		}

		public static void Wait(float seconds) => Step((int)Math.Round(seconds * 60));

		static void Frame()
		{
			RunStarts();
			Call("FixedUpdate");
			Physics.Step();
			RunStarts();
			Call("Update");
			RunTimers();
			RunStarts();
			Call("LateUpdate");
			ClearInput();
			sFrame++;
			for (var due = DueDestroys(); due.Count > 0; due = DueDestroys())
				foreach (GameObject go in due) DestroyNow(go);
			if (sNextScene != null)
			{
				string next = sNextScene;
				sNextScene = null;
				LoadScene(next);
			}
		}

		static void ClearInput()
		{
			Input.sKeysDown.Clear();
			Input.sbMouseDown = Input.sbMouseUp = false;
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject go in Objects())
				foreach (Component c in go.mComponents.ToArray())
					if (c is MonoBehaviour mb && mb.enabled && !mb.mbDestroyed && IsLive(go)) yield return mb;
		}

		static void RunStarts()
		{
			for (bool any = true; any;)
			{
				any = false;
				foreach (MonoBehaviour mb in Behaviours())
					if (!mb.mbStarted && mb.mbAwoken)
					{
						mb.mbStarted = any = true;
						Call(mb, "Start");
					}
			}
		}

		static void Call(string message)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.mbStarted) Call(mb, message);
		}

		static MethodInfo Method(Type type, string name)
		{
			if (sMethods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name) { found = m; break; }
			return sMethods[(type, name)] = found;
		}

		internal static bool Call(MonoBehaviour mb, string name, object arg = null)
		{
			MethodInfo m = Method(mb.GetType(), name);
			if (m == null) return false;
			try { m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { Report($"{mb.GetType().Name}.{name}: {e.InnerException}"); }
			return true;
		}

		// a script's exception is logged and the game goes on, as in Unity
		static void Report(string error)
		{
			Errors.Add("error: " + error);
			Console.WriteLine("error: " + error);
		}

		// a message to every script on the object, as Unity sends OnMouseDown or OnCollisionEnter
		public static void Send(GameObject go, string message, object arg = null)
		{
			foreach (Component c in go.mComponents.ToArray())
				if (c is MonoBehaviour mb && mb.enabled && !mb.mbDestroyed) Call(mb, message, arg);
		}

		internal static void Awake(MonoBehaviour mb)
		{
			mb.mbAwoken = true;
			Call(mb, "Awake");
		}

		// an object enters the scene: Awake on every script in it that has not had it
		internal static void Enter(GameObject go)
		{
			if (!IsLive(go)) return;
			foreach (Component c in go.mComponents.ToArray())
				if (c is MonoBehaviour mb && !mb.mbAwoken && !mb.mbDestroyed) Awake(mb);
			foreach (Transform child in go.transform) Enter(child.gameObject);
		}

		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			bool building = sbBuilding;
			sbBuilding = true;
			GameObject copy = CloneTree(original, null, map);
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			sbBuilding = building;
			copy.name = original.name + "(Clone)";
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			Enter(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject from, Transform parent, Dictionary<Object, Object> map)
		{
			var to = new GameObject(from.name) { tag = from.tag, mbActive = from.mbActive };
			to.transform.parent = parent;
			map[from] = to;
			map[from.transform] = to.transform;
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localRotation = from.transform.localRotation;
			to.transform.localScale = from.transform.localScale;
			foreach (Component c in from.mComponents)
				if (!(c is Transform) && !c.mbDestroyed) map[c] = to.Attach(c.GetType());
			foreach (Transform child in from.transform) CloneTree(child.gameObject, to.transform, map);
			return to;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.DeclaringType != typeof(MonoBehaviour)) f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
			if (value is Array array)
			{
				var a = (Array)array.Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var l = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) l.Add(Remap(item, map));
				return l;
			}
			return value;
		}

		internal static void Destroy(GameObject go, float t)
		{
			if (go != null) sDestroys.Add((go, sTime + t));
		}

		static List<GameObject> DueDestroys()
		{
			var due = new List<GameObject>();
			sDestroys.RemoveAll(d => { bool now = d.Item2 <= sTime + 1e-4; if (now) due.Add(d.Item1); return now; });
			return due;
		}

		static void DestroyNow(GameObject go)
		{
			if (Object.IsNull(go)) return;
			var all = new List<GameObject>();
			Collect(go, all);
			foreach (GameObject g in all)
				foreach (Component c in g.mComponents.ToArray())
					if (c is MonoBehaviour mb && mb.mbAwoken && !mb.mbDestroyed) Call(mb, "OnDestroy");
			go.transform.parent?.mChildren.Remove(go.transform);
			foreach (GameObject g in all)
			{
				g.mbDestroyed = true;
				foreach (Component c in g.mComponents) c.mbDestroyed = true;
				sObjects.Remove(g);
			}
		}

		static void Collect(GameObject go, List<GameObject> all)
		{
			all.Add(go);
			foreach (Transform child in go.transform) Collect(child.gameObject, all);
		}

		internal static void Schedule(MonoBehaviour owner, string method, float time) =>
			sTimers.Add(new Coroutine { mOwner = owner, mMethod = method, mDue = sTime + time, mFrame = sFrame });

		// a coroutine runs to its next yield: WaitForSeconds waits that long, anything else a frame
		internal static void Resume(Coroutine c)
		{
			while (c.mStack.Count > 0)
			{
				IEnumerator e = c.mStack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex)
				{
					Report("coroutine: " + ex);
					return;
				}
				if (!more) { c.mStack.Pop(); continue; }
				if (e.Current is IEnumerator inner) { c.mStack.Push(inner); continue; }
				c.mDue = sTime + (e.Current is WaitForSeconds w ? w.mSeconds : 0);
				c.mFrame = sFrame;
				sTimers.Add(c);
				return;
			}
		}

		static void RunTimers()
		{
			foreach (Coroutine c in sTimers.ToArray())
			{
				if (sFrame <= c.mFrame || sTime + 1e-4 < c.mDue) continue;
				sTimers.Remove(c);
				if (Object.IsNull(c.mOwner) || !IsLive(c.mOwner.gameObject)) continue;
				if (c.mMethod != null) Call(c.mOwner, c.mMethod);
				else Resume(c);
			}
		}

		// input, as the player's device gives it; a press or a release counts for the next frame
		public static void SetAxis(string axis, float value) => Input.sAxes[axis] = value;

		public static void PressKey(KeyCode key)
		{
			Input.sKeysDown.Add(key);
			Input.sKeys.Add(key);
		}

		public static void ReleaseKey(KeyCode key) => Input.sKeys.Remove(key);

		public static void MouseDown(Vector3 pixel)
		{
			Input.mousePosition = pixel;
			Input.sbMouseDown = true;
		}

		public static void MouseUp() => Input.sbMouseUp = true;

		// the pixel at which the camera sees a point (the inverse of Camera.ScreenPointToRay)
		public static Vector3 ScreenPoint(Camera cam, Vector3 world)
		{
			Vector3 d = world - cam.transform.position;
			return new Vector3(Vector3.Dot(d, cam.transform.right) * 100 + Screen.width / 2f,
				Vector3.Dot(d, cam.transform.up) * 100 + Screen.height / 2f, 0);
		}

		public static IEnumerable<GameObject> Objects()
		{
			foreach (GameObject go in sObjects.ToArray())
				if (IsLive(go)) yield return go;
		}

		// the newest live object of that name
		public static GameObject Find(string name)
		{
			for (int i = sObjects.Count - 1; i >= 0; i--)
				if (sObjects[i].name == name && IsLive(sObjects[i])) return sObjects[i];
			return null;
		}

		// a click on a live button: a uGUI button (under a Canvas) has its screen's script called as its On Click
		// entry does, OnMoseButtonClick(button); a sprite button gets OnMouseDown, a frame, then OnMouseUp
		public static bool Click(string name)
		{
			GameObject button = Find(name);
			if (button == null) return false;
			for (Transform t = button.transform; t != null; t = t.parent)
				if (t.GetComponent<Canvas>() != null)
				{
					Send(t.gameObject, "OnMoseButtonClick", button);
					Step();
					return true;
				}
			if (button.GetComponent<BoxCollider2D>() == null || !button.GetComponent<BoxCollider2D>().enabled) return false;
			Send(button, "OnMouseDown");
			Step();
			if (button) Send(button, "OnMouseUp");
			Step();
			return true;
		}
	}
}
