// Stand-in for the Unity engine (UnityEngine): the built-in components that src/ reads or sets.
// They keep state only: nothing is drawn, played or simulated.
namespace UnityEngine
{
	public class Collider : Component
	{
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	/// <summary>A box of this size, centred on its object.</summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	/// <summary>What an OnCollisionEnter2D receiver is told: the other object.</summary>
	public class Collision2D
	{
		internal Collision2D(GameObject other) { gameObject = other; }

		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
	}

	public class GUITexture : Behaviour
	{
		/// <summary>The texture's rectangle on the screen, in pixels.</summary>
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public class Rigidbody : Component
	{
		/// <summary>All the torque added so far; nothing turns.</summary>
		public Vector3 relativeTorque;

		public void AddRelativeTorque(float x, float y, float z) { relativeTorque += new Vector3(x, y, z); }
	}

	public class Animator : Behaviour
	{
		/// <summary>The trigger set last.</summary>
		public string trigger;

		public void SetTrigger(string name) { trigger = name; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		float sourceVolume = 1;
		public bool mute;
		public AudioClip clip;
		public bool isPlaying;
		/// <summary>The clip that Play or PlayOneShot played last.</summary>
		public AudioClip played;

		public float volume { get { return sourceVolume; } set { sourceVolume = Mathf.Clamp01(value); } }

		public void Play() { isPlaying = true; played = clip; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip oneShot) { played = oneShot; }
	}

	public class Camera : Behaviour
	{
		static Camera main;

		/// <summary>A camera looking down z at the screen; it stands in no scene.</summary>
		public static Camera mainCamera { get { return main ?? (main = new Camera()); } }

		public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, -10), new Vector3(0, 0, 1)); }
	}
}
