// Stand-in for the Unity engine (UnityEngine): objects, components and transforms. They live in the
// scene that the host part (Host.cs) keeps in place of the engine's.
using System;
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public string name
		{
			get { var c = this as Component; return c != null ? c.gameObject.objectName : objectName; }
			set { var c = this as Component; if (c != null) c.gameObject.objectName = value; else objectName = value; }
		}

		/// <summary>A destroyed object equals null, as in the engine.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object other) { return ReferenceEquals(this, other) || other == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj, float t = 0) { Host.DestroyLater(obj, t); }
		public static void DestroyImmediate(Object obj) { Host.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			var c = target as Component;
			(c != null ? c.gameObject : (GameObject)target).transform.root.gameObject.kept = true;
		}

		/// <summary>
		/// A Component given here becomes null through the cast and throws, unlike Unity, which
		/// copies the component's object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original) { return Host.Copy(original as GameObject, null); }
		/// <summary>
		/// The rotation is ignored in this stub, unlike Unity, which applies it to the copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Copy(original as GameObject, position); }

		public static Object FindObjectOfType(Type type)
		{
			return Host.Live().SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, prefab, kept;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Host.Attach(this, transform);
			Host.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool inScene { get { return !destroyed && !transform.root.gameObject.prefab; } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public void SetActive(bool value) { Host.SetActive(this, value); }
		public T AddComponent<T>() where T : Component { return (T)Host.Add(this, typeof(T)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public void SendMessage(string methodName) { Host.Send(this, methodName, null, true); }
		public void SendMessage(string methodName, object value) { Host.Send(this, methodName, value, true); }

		/// <summary>
		/// Only the object's own name is compared, unlike Unity, which also accepts a path through
		/// the hierarchy separated by "/".
		/// </summary>
		public static GameObject Find(string name) { return Host.Live().FirstOrDefault(go => go.name == name); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return Host.Live().FirstOrDefault(go => go.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Live().Where(go => go.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		internal GameObject owner;
		// The host's bookkeeping; Instantiate copies no field of this class.
		internal bool awoken, started, enabledState;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }

		public T GetComponentInParent<T>() where T : Component
		{
			for (var t = transform; (object)t != null; t = t.parent) {
				var c = t.gameObject.GetComponent<T>();
				if (t.gameObject.activeInHierarchy && (object)c != null) return c;
			}
			return null;
		}

		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Console.WriteLine(message); }
	}

	/// <summary>Position, parent and scale; nothing rotates.</summary>
	public sealed class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform() { localScale = Vector3.one; }

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; }
		public Transform parent { get { return parentTransform; } set { SetParent(value); } }
		public Transform root { get { return (object)parentTransform == null ? this : parentTransform.root; } }

		public Vector3 position
		{
			// The world position adds the parent's position to the local position without the
			// parent's scale, unlike Unity, which scales and rotates the local position by every
			// parent.
			get { return (object)parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = (object)parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Keeps the world position, as SetParent does by default.</summary>
		public void SetParent(Transform p)
		{
			var world = position;
			if ((object)parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = p;
			if ((object)p != null) p.children.Add(this);
			position = world;
		}

		public bool IsChildOf(Transform t)
		{
			for (var x = this; (object)x != null; x = x.parentTransform) {
				if (ReferenceEquals(x, t)) return true;
			}
			return false;
		}

		public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }
		public void Translate(Vector3 translation) { position += translation; }
	}
}
