// Part of the plain stand-in for the Unity engine (see README): sprites, camera, sound and 2D
// bodies. Nothing is drawn or played; bodies move by plain integration, with no collisions.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's texture, sprite, renderer, camera, audio, particle and 2D physics types
	/// with just the fields and calls the game reads.
	/// </summary>
	public class Texture2D : Object
	{
		public int width;
		public int height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	/// <summary>100 pixels make one world unit.</summary>
	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		public Rect textureRect
		{
			get { return rect; }
		}

		public Bounds bounds
		{
			get { return new Bounds(Vector3.zero, new Vector3(rect.width / 100f, rect.height / 100f, 0)); }
		}

		/// <summary>
		/// The pivot argument is ignored, so a sprite's bounds always stay centred on its object,
		/// whereas Unity offsets them by the pivot.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			Sprite sprite = new Sprite();
			sprite.texture = texture;
			sprite.rect = rect;
			return sprite;
		}
	}

	public class Renderer : Behaviour
	{
	}

	public class SpriteRenderer : Renderer
	{
		[SerializeField] Sprite m_sprite;
		[SerializeField] Color m_color = Color.white;

		public Sprite sprite
		{
			get { return m_sprite; }
			set { m_sprite = value; }
		}

		public Color color
		{
			get { return m_color; }
			set { m_color = value; }
		}

		/// <summary>World bounds: the sprite's size scaled, around the object's position.</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 size = m_sprite == null ? Vector3.zero : Vector3.Scale(m_sprite.bounds.size, transform.lossyScale);
				return new Bounds(transform.position, new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)));
			}
		}
	}

	/// <summary>Orthographic only.</summary>
	public class Camera : Behaviour
	{
		[SerializeField] float m_orthographic_size = 5;

		public float orthographicSize
		{
			get { return m_orthographic_size; }
			set { m_orthographic_size = value; }
		}

		public float aspect
		{
			get { return (float)Screen.width / Screen.height; }
		}

		static Camera main_camera;

		/// <summary>The first active camera of the scene, kept while it stays active.</summary>
		public static Camera main
		{
			// Unity returns the first enabled camera tagged MainCamera; this stub takes the first
			// active camera it finds, whatever its tag.
			get
			{
				if (main_camera != null && main_camera.isActiveAndEnabled)
				{
					return main_camera;
				}
				main_camera = null;
				foreach (GameObject go in engine.scene_objects(false))
				{
					main_camera = main_camera ?? go.GetComponent<Camera>();
				}
				return main_camera;
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			float half_height = m_orthographic_size;
			float half_width = half_height * aspect;
			return new Vector3((position.x - eye.x + half_width) / (2 * half_width) * Screen.width,
				(position.y - eye.y + half_height) / (2 * half_height) * Screen.height,
				position.z - eye.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			float half_height = m_orthographic_size;
			float half_width = half_height * aspect;
			return new Vector3(eye.x + position.x / Screen.width * 2 * half_width - half_width,
				eye.y + position.y / Screen.height * 2 * half_height - half_height,
				eye.z + position.z);
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int length_samples, int channels, int frequency, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.length = (float)length_samples / frequency;
			return clip;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; }

		/// <summary>
		/// Plays nothing, unlike Unity; the clip and volume are only stored.
		/// </summary>
		public void Play()
		{
		}
	}

	public class ParticleSystem : Component
	{
		public void Play()
		{
		}
	}

	/// <summary>Moved each frame by plain integration (mass 1): gravity and the forces added since.</summary>
	public class Rigidbody2D : Component
	{
		static readonly Vector2 gravity = new Vector2(0, -9.81f);
		Vector2 force;

		public float gravityScale { get; set; } = 1;
		public Vector2 velocity { get; set; }
		public bool freezeRotation { get; set; }

		public void AddForce(Vector2 added)
		{
			force += added;
		}

		internal void step(float seconds)
		{
			velocity += (gravity * gravityScale + force) * seconds;
			force = Vector2.zero;
			transform.position += (Vector3)(velocity * seconds);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; }
	}
}
