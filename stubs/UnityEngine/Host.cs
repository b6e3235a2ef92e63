// Host part of the Unity engine stand-in; not Unity API. It plays the engine's part for the example
// and the tests: it keeps the scene and its prefabs, wakes what comes into the scene, runs frames,
// and delivers taps, touches, keys and contacts as the engine delivers them.
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>The game time one frame moves at a timeScale of 1.</summary>
		public const float Step = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, double>> timedDestroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool loading;

		/// <summary>Removes every object and starts time, input, saved values, level and screen anew.</summary>
		public static void Reset()
		{
			foreach (var go in objects.Where(go => (object)go.transform.parent == null).ToList()) DestroyNow(go);
			objects.Clear();
			timedDestroys.Clear();
			loading = false;
			Time.now = 0;
			Time.timeScale = 1;
			EndInput();
			PlayerPrefs.values = new Dictionary<string, int>();
			Application.loadedLevelName = "";
			Application.openedURL = null;
			Screen.width = 800;
			Screen.height = 480;
			Random.seed = 0;
		}

		/// <summary>Builds a scene as a level load does: what build creates is woken (Awake, then
		/// OnEnable) once all of it is there and its fields are set.</summary>
		public static void Scene(Action build)
		{
			loading = true;
			try { build(); } finally { loading = false; }
			foreach (var go in objects.ToList()) Wake(go);
		}

		/// <summary>An object kept out of the scene, as a prefab: not found, not updated, and never
		/// woken; Instantiate copies it in.</summary>
		public static GameObject Prefab(string name)
		{
			return new GameObject(name) { prefab = true };
		}

		/// <summary>Runs frames: Start before an object's first Update, then FixedUpdate (not while
		/// timeScale is 0), Update and OnGUI, then the destroys that are due.</summary>
		public static void Frame(int count = 1)
		{
			for (int n = 0; n < count; n++) {
				Time.deltaTime = Step * Time.timeScale;
				Time.now += Time.deltaTime;
				foreach (var c in Behaviours().Where(c => !c.started)) {
					if (Runs(c) && !c.started) {
						c.started = true;
						Call(c, "Start", null);
					}
				}
				if (Time.timeScale > 0) Run("FixedUpdate");
				Run("Update");
				Run("OnGUI");
				foreach (var due in timedDestroys.Where(d => d.Value <= Time.now + 1e-6).ToList()) {
					timedDestroys.Remove(due);
					DestroyNow(due.Key);
				}
				EndInput();
			}
		}

		/// <summary>Runs the frames that take this much game time at a timeScale of 1.</summary>
		public static void Wait(float seconds)
		{
			Frame((int)Math.Ceiling(seconds / Step - 1e-3));
		}

		/// <summary>The touches of the coming frame.</summary>
		public static void Touches(params Touch[] touches) { Input.current = touches; }
		/// <summary>The keys held in the coming frame.</summary>
		public static void Press(params KeyCode[] keys) { Input.keys = keys; }
		/// <summary>The mouse button goes down in the coming frame.</summary>
		public static void Click() { Input.mouseDown = true; }

		public static void Tap(GameObject target) { Send(target, "OnMouseDown", null, false); }
		public static void Enter(GameObject a, GameObject b) { Contact(a, b, "OnTriggerEnter"); }
		public static void Exit(GameObject a, GameObject b) { Contact(a, b, "OnTriggerExit"); }

		public static void Collide(GameObject a, GameObject b)
		{
			Send(a, "OnCollisionEnter2D", new Collision2D(b), false);
			Send(b, "OnCollisionEnter2D", new Collision2D(a), false);
		}

		/// <summary>Trigger messages go to both objects: the 2D ones where both have an enabled
		/// Collider2D, the 3D ones where both have a Collider.</summary>
		static void Contact(GameObject a, GameObject b, string message)
		{
			Collider2D a2 = a.GetComponent<Collider2D>(), b2 = b.GetComponent<Collider2D>();
			if (a2 && b2 && a2.enabled && b2.enabled) {
				Send(a, message + "2D", b2, false);
				Send(b, message + "2D", a2, false);
			}
			Collider a3 = a.GetComponent<Collider>(), b3 = b.GetComponent<Collider>();
			if (a3 && b3) {
				Send(a, message, b3, false);
				Send(b, message, a3, false);
			}
		}

		static void EndInput()
		{
			Input.current = new Touch[0];
			Input.keys = new KeyCode[0];
			Input.mouseDown = false;
		}

		internal static IEnumerable<GameObject> Live(bool activeOnly = true)
		{
			return objects.Where(go => go.inScene && (!activeOnly || go.activeInHierarchy)).ToList();
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Live().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Runs(MonoBehaviour c)
		{
			return !c.destroyed && c.enabledState && c.enabled;
		}

		static void Run(string message)
		{
			foreach (var c in Behaviours()) {
				if (c.started && Runs(c)) Call(c, message, null);
			}
		}

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			return new[] { go }.Concat(go.transform.children.ToList().SelectMany(t => Tree(t.gameObject)));
		}

		internal static void Attach(GameObject go, Component c)
		{
			c.owner = go;
			go.components.Add(c);
		}

		internal static Component Add(GameObject go, Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(go, c);
			if (!loading && go.inScene && go.activeInHierarchy) Wake(c);
			return c;
		}

		static void Wake(GameObject go)
		{
			foreach (var g in Tree(go).Where(g => g.inScene && g.activeInHierarchy)) {
				foreach (var c in g.components.ToList()) Wake(c);
			}
		}

		static void Wake(Component c)
		{
			if (!c.awoken && !c.destroyed) {
				c.awoken = true;
				Call(c, "Awake", null);
			}
			var b = c as Behaviour;
			if (!c.enabledState && !c.destroyed && c.gameObject.activeInHierarchy && (b == null || b.enabled)) {
				c.enabledState = true;
				Call(c, "OnEnable", null);
			}
		}

		static void Sleep(Component c)
		{
			if (c.enabledState) {
				c.enabledState = false;
				Call(c, "OnDisable", null);
			}
		}

		internal static void SetActive(GameObject go, bool value)
		{
			go.active = value;
			if (loading || !go.inScene) return;
			if (value) {
				Wake(go);
			} else {
				foreach (var c in Tree(go).SelectMany(g => g.components).ToList()) Sleep(c);
			}
		}

		internal static void DestroyLater(Object obj, float t)
		{
			timedDestroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			var c = obj as Component;
			if (c != null) {
				Sleep(c);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			var go = (GameObject)obj;
			var tree = Tree(go).ToList();
			foreach (var part in tree.SelectMany(g => g.components).ToList()) Sleep(part);
			if ((object)go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			foreach (var g in tree) {
				g.destroyed = true;
				g.components.ForEach(part => part.destroyed = true);
				objects.Remove(g);
			}
		}

		/// <summary>Instantiate: copies the object, its children and each component with its field
		/// values into the scene; references to parts of the original point at the copy's parts.</summary>
		internal static GameObject Copy(GameObject original, Vector3? position)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var copy = CopyTree(original, null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position ?? original.transform.position;
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform))) {
				for (var t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType) {
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
					}
				}
			}
			if (!loading) Wake(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject from, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(from.name) { tag = from.tag, layer = from.layer, active = from.active };
			map[from] = go;
			map[from.transform] = go.transform;
			go.transform.SetParent(parent);
			go.transform.localPosition = from.transform.localPosition;
			go.transform.localScale = from.transform.localScale;
			foreach (var c in from.components.Where(c => !(c is Transform))) {
				var part = (Component)Activator.CreateInstance(c.GetType(), true);
				Attach(go, part);
				map[c] = part;
			}
			foreach (var child in from.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object mapped;
			var array = value as Array;
			if (value is Object && map.TryGetValue((Object)value, out mapped)) return mapped;
			if (array == null) return value;
			array = (Array)array.Clone();
			for (int i = 0; i < array.Length; i++) array.SetValue(Remap(array.GetValue(i), map), i);
			return array;
		}

		/// <summary>SendMessage: calls the method of that name, whatever its access, on each
		/// MonoBehaviour of an active object.</summary>
		internal static void Send(GameObject go, string name, object value, bool requireReceiver)
		{
			bool received = false;
			if (go.activeInHierarchy && go.inScene) {
				foreach (var c in go.components.OfType<MonoBehaviour>().ToList()) {
					received |= Call(c, name, value);
				}
			}
			if (!received && requireReceiver) Console.Error.WriteLine("SendMessage " + name + " has no receiver!");
		}

		static bool Call(Component c, string name, object value)
		{
			var m = Method(c.GetType(), name);
			if (m == null) return false;
			var parameters = m.GetParameters();
			object[] args = null;
			if (parameters.Length == 1) {
				var type = parameters[0].ParameterType;
				args = new[] { value ?? (type.IsValueType ? Activator.CreateInstance(type) : null) };
			}
			try {
				m.Invoke(c, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		static MethodInfo Method(Type type, string name)
		{
			MethodInfo m;
			string key = type.FullName + "." + name;
			if (methods.TryGetValue(key, out m)) return m;
			for (var t = type; m == null && t != typeof(Component); t = t.BaseType) {
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			}
			return methods[key] = m;
		}
	}
}
