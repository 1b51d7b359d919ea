// Stand-in for the Unity engine: the rendering, animation, audio and camera components, without
// drawing anything.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Shader
	{
		private static Dictionary<string, int> ids = new Dictionary<string, int>();

		public static int PropertyToID(string name)
		{
			if (!Shader.ids.ContainsKey(name))
				Shader.ids[name] = Shader.ids.Count;
			return Shader.ids[name];
		}
	}

	public class Material : Object
	{
		private Dictionary<int, Color> colors = new Dictionary<int, Color>();

		public Color color
		{
			get { return this.GetColor(Shader.PropertyToID("_Color")); }
			set { this.SetColor(Shader.PropertyToID("_Color"), value); }
		}

		public Color GetColor(int nameID)
		{
			Color color;
			return this.colors.TryGetValue(nameID, out color) ? color : new Color(1f, 1f, 1f);
		}

		public void SetColor(int nameID, Color color)
		{
			this.colors[nameID] = color;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		private Material ownMaterial;

		// The renderer's own material, made on first use.
		public Material material
		{
			get
			{
				if (this.ownMaterial == null)
					this.ownMaterial = new Material();
				return this.ownMaterial;
			}
		}
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class Animation : Behaviour
	{
		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		/// <summary>
		/// The state played last.
		/// </summary>
		public AnimationState playing;

		public AnimationState this[string name]
		{
			get
			{
				// An unknown name makes a new state here, where Unity's indexer gives null.
				if (!this.states.ContainsKey(name))
					this.states[name] = new AnimationState();
				return this.states[name];
			}
		}

		public void Play(string animation)
		{
			this.playing = this[animation];
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	// Runs as a behaviour so that its time goes on with the frames.
	public class AudioSource : MonoBehaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public float time;

		public void Play()
		{
			this.isPlaying = true;
			this.time = 0f;
		}

		void Update()
		{
			if (!this.isPlaying)
				return;
			this.time += Time.deltaTime;
			if (this.time >= this.clip.length)
			{
				this.isPlaying = false;
				this.time = 0f;
			}
		}
	}

	/// <summary>
	/// An orthographic camera: a unit is Screen.height / (2 * orthographicSize) pixels.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get
			{
				foreach (GameObject gameObject in Engine.objects)
				{
					Camera camera = gameObject.GetComponent<Camera>();
					if (camera != null && camera.enabled && gameObject.tag == "MainCamera" && gameObject.activeInHierarchy)
						return camera;
				}
				return null;
			}
		}

		/// <summary>
		/// Always maps as an orthographic camera centred on its position, ignoring rotation and any
		/// perspective projection that Unity would apply.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float pixels = Screen.height / (2f * this.orthographicSize);
			Vector3 local = position - this.transform.position;
			return new Vector3(local.x * pixels + Screen.width / 2f, local.y * pixels + Screen.height / 2f, local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float pixels = Screen.height / (2f * this.orthographicSize);
			Vector3 local = new Vector3((position.x - Screen.width / 2f) / pixels, (position.y - Screen.height / 2f) / pixels, position.z);
			return local + this.transform.position;
		}
	}
}
