// Stand-in for the Unity engine (UnityEngine): time, saved values, levels, input, screen and the
// ray casts that src/ asks of the engine. The host part (Host.cs) drives their state.
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	/// <summary>Int values, written by Save to a plain text file that the next run reads back.</summary>
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(Path.GetTempPath(), "UnityEngine.PlayerPrefs.txt");
		static Dictionary<string, int> saved;

		internal static Dictionary<string, int> values
		{
			get
			{
				if (saved == null) {
					saved = new Dictionary<string, int>();
					if (File.Exists(file)) {
						foreach (var line in File.ReadAllLines(file)) {
							int cut = line.LastIndexOf('=');
							saved[line.Substring(0, cut)] = int.Parse(line.Substring(cut + 1));
						}
					}
				}
				return saved;
			}
			set { saved = value; }
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { int v; return values.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
		public static void Save() { File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value)); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>The address that OpenURL was given last.</summary>
		public static string openedURL { get; internal set; }

		/// <summary>No scene content exists to load: the level's name is set and every scene object
		/// that DontDestroyOnLoad did not keep is removed.</summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			foreach (var go in Host.Live(false).Where(go => (object)go.transform.parent == null && !go.kept)) {
				Host.DestroyNow(go);
			}
		}

		public static void OpenURL(string url) { openedURL = url; }
	}

	public static class Input
	{
		internal static Touch[] current = new Touch[0];
		internal static KeyCode[] keys = new KeyCode[0];
		internal static bool mouseDown;

		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static int touchCount { get { return current.Length; } }
		public static Touch GetTouch(int index) { return current[index]; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
	}

	public struct LayerMask
	{
		static readonly Dictionary<string, int> layers = new Dictionary<string, int> {
			{ "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 }
		};

		/// <summary>Each new layer name gets the next free user layer, from 8 on, and keeps it.</summary>
		public static int NameToLayer(string layerName)
		{
			int layer;
			if (!layers.TryGetValue(layerName, out layer)) {
				layers[layerName] = layer = Math.Max(7, layers.Values.Max()) + 1;
			}
			return layer;
		}

		public static int GetMask(params string[] layerNames) { return layerNames.Aggregate(0, (mask, n) => mask | 1 << NameToLayer(n)); }
	}

	/// <summary>The scene holds no 3D colliders, so no 3D ray hits anything.</summary>
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public static class Physics2D
	{
		/// <summary>The nearest enabled BoxCollider2D or CircleCollider2D of an active object on a
		/// layer in the mask that the ray meets within distance; a ray starting inside one hits it
		/// at once.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			var hit = new RaycastHit2D();
			var d = direction.normalized;
			foreach (var go in Host.Live().Where(go => (layerMask & 1 << go.layer) != 0)) {
				foreach (var c in go.components.OfType<Collider2D>().Where(c => c.enabled)) {
					float t = 0;
					Vector2 centre = go.transform.position;
					var box = c as BoxCollider2D;
					var circle = c as CircleCollider2D;
					bool met = box != null ? MeetsBox(origin - centre, d, box.size / 2, out t)
						: circle != null && MeetsCircle(origin - centre, d, circle.radius, out t);
					if (met && t <= distance && (hit.transform == null || t < hit.distance)) {
						hit = new RaycastHit2D { transform = go.transform, distance = t };
					}
				}
			}
			return hit;
		}

		static bool MeetsBox(Vector2 o, Vector2 d, Vector2 half, out float t)
		{
			float near = 0, far = float.MaxValue;
			float[] os = { o.x, o.y }, ds = { d.x, d.y }, hs = { half.x, half.y };
			for (int i = 0; i < 2; i++) {
				if (Math.Abs(ds[i]) < 1e-6f) {
					if (Math.Abs(os[i]) > hs[i]) { t = 0; return false; }
					continue;
				}
				float a = (-hs[i] - os[i]) / ds[i], b = (hs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			t = near;
			return near <= far;
		}

		static bool MeetsCircle(Vector2 o, Vector2 d, float r, out float t)
		{
			float b = o.x * d.x + o.y * d.y, c = o.x * o.x + o.y * o.y - r * r;
			t = 0;
			if (c <= 0) return true;
			float disc = b * b - c;
			if (disc < 0 || -b - (float)Math.Sqrt(disc) < 0) return false;
			t = -b - (float)Math.Sqrt(disc);
			return true;
		}
	}
}
