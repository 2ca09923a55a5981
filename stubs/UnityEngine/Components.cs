// Stand-in for the engine's built-in components and assets (not the engine): camera projection,
// a Rigidbody that moves by its velocity (no gravity, no collisions), colliders, and rendering,
// sound and animation kept as state that is never drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>An orthographic camera; its aspect is Screen.width over Screen.height.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>The active camera tagged "MainCamera".</summary>
		public static Camera main => EngineHost.scene.Where(g => g.activeSelf && g.CompareTag("MainCamera"))
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

		Vector3 ViewSize => new Vector3(2 * orthographicSize * Screen.width / Screen.height, 2 * orthographicSize, 1);

		/// <summary>x and y run from 0 to 1 across the view; z is the distance along the camera's forward.</summary>
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(local.x / ViewSize.x + 0.5f, local.y / ViewSize.y + 0.5f, local.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position) =>
			transform.position + transform.rotation * new Vector3((position.x - 0.5f) * ViewSize.x, (position.y - 0.5f) * ViewSize.y, position.z);

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		/// <summary>Starts on the camera's plane and runs along its forward.</summary>
		public Ray ScreenPointToRay(Vector3 position) =>
			new Ray(ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, 0)), transform.rotation * Vector3.forward);
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	/// <summary>Mass 1. Each fixed step moves a non-kinematic body by velocity times the step.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			velocity += mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * EngineHost.FixedStep : force;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Renderer : Component
	{
		public bool enabled = true;
		Material own;

		/// <summary>One material per renderer, made on first use, or the one set.</summary>
		public Material material
		{
			get => own ?? (own = new Material(Shader.Find("Standard")));
			set => own = value;
		}
	}

	public class MeshRenderer : Renderer { }

	public class TrailRenderer : Renderer { }

	public class Shader : Object
	{
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material(Shader shader) { }

		public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
		public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 v) ? v : new Vector2(0, 0);
	}

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public Vector3[] normals;
		public Vector2[] uv;
		public int[] triangles;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>Plays nothing; every clip started is kept in played, in order.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float spatialBlend = 1;
		public bool isPlaying;
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void Play()
		{
			isPlaying = true;
			played.Add(clip);
		}

		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => played.Add(clip);
	}

	public class AnimationClip : Object { }

	/// <summary>Keeps the name of the last state played.</summary>
	public class Animation : Behaviour
	{
		public string playing;

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}
	}
}
