// Stands in for the Unity engine (not Unity's code): the built-in components the scripts use.
// There is no renderer and no sound: drawing and playing only keep the state the scripts read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class WheelCollider : Collider
	{
		public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { stiffness = 1 };
	}

	public struct WheelFrictionCurve
	{
		public float stiffness;
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public bool isKinematic;
		public Vector3 velocity;
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1, volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		/// <summary>The rectangle on screen: position as a fraction of the screen, plus pixelInset in pixels.</summary>
		public bool HitTest(Vector3 screenPosition)
		{
			float x = transform.position.x * Screen.width + pixelInset.x, y = transform.position.y * Screen.height + pixelInset.y;
			return screenPosition.x >= x && screenPosition.x <= x + pixelInset.width && screenPosition.y >= y && screenPosition.y <= y + pixelInset.height;
		}
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	/// <summary>A blank image of the given size.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Material(Material source) { if (source != null) { color = source.color; name = source.name; } }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		Material instance;
		/// <summary>As in Unity, the first read gives this renderer its own copy of the shared material.</summary>
		public Material material { get { return instance ?? (instance = new Material(sharedMaterial)); } }
	}
}
