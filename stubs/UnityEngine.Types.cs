// Stand-in for the Unity engine's values, assets and components: transforms, vectors and colours,
// textures and materials, particles, audio, 2D and UI graphics, and events; only the members that
// the game's scripts, its start and the other stand-ins call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// Compares exactly here, while Unity's Vector2 counts nearly equal vectors as equal, as
		/// this Vector3 does.
		/// </summary>
		public static bool operator ==(Vector2 a, Vector2 b)
		{
			return a.x == b.x && a.y == b.y;
		}

		public static bool operator !=(Vector2 a, Vector2 b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Vector2 v && this == v;
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(x, y);
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ")";
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		// Equal when nearly so, as in Unity.
		public static bool operator ==(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
		}

		public static bool operator !=(Vector3 a, Vector3 b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Vector3 v && this == v;
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(x, y, z);
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public static Color clear { get { return new Color(0, 0, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString()
		{
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}

	public struct Rect
	{
		public float width;
		public float height;

		/// <summary>
		/// Unity's Rect constructor also takes x and y, ahead of width and height.
		/// </summary>
		public Rect(float width, float height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public static int CeilToInt(float f)
		{
			return (int)Math.Ceiling(f);
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		private Transform parent_;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public Transform parent { get { return parent_; } set { SetParent(value); } }

		private List<Transform> siblings { get { return parent_ != null ? parent_.children : Engine.roots; } }

		/// <summary>
		/// Only the hierarchy changes here; Unity's SetParent by default also changes the local
		/// position, rotation and scale so that the world ones stay the same.
		/// </summary>
		public void SetParent(Transform parent)
		{
			siblings.Remove(this);
			parent_ = parent;
			siblings.Add(this);
		}

		public int GetSiblingIndex()
		{
			return siblings.IndexOf(this);
		}

		public void SetAsLastSibling()
		{
			siblings.Remove(this);
			siblings.Add(this);
		}
	}

	/// <summary>
	/// Its anchors meet, so its rect is its sizeDelta.
	/// </summary>
	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;

		public Rect rect { get { return new Rect(sizeDelta.x, sizeDelta.y); } }
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		private Color[] pixels;
		public int width { get; private set; }
		public int height { get; private set; }

		/// <summary>
		/// A new texture is white.
		/// </summary>
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
			Array.Fill(pixels, Color.white);
		}

		// Coordinates outside the texture are clamped to its edge, as with Unity's clamp wrap mode.
		private int Index(int x, int y)
		{
			return Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1);
		}

		public void SetPixel(int x, int y, Color color)
		{
			pixels[Index(x, y)] = color;
		}

		public Color GetPixel(int x, int y)
		{
			return pixels[Index(x, y)];
		}

		/// <summary>
		/// Does nothing here; in Unity it uploads the set pixels to the GPU.
		/// </summary>
		public void Apply(bool updateMipmaps)
		{
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class SkinnedMeshRenderer : Component
	{
		/// <summary>
		/// A plain field here, so setting an element changes the renderer; Unity's materials
		/// property returns a copy of the array, so setting an element there leaves the renderer
		/// unchanged.
		/// </summary>
		public Material[] materials;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Animator : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// Prints what it plays and stops.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Debug.Log(name + " plays " + clip?.name);
		}

		public void Stop()
		{
			isPlaying = false;
			Debug.Log(name + " stops");
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			Debug.Log(name + " plays once " + oneShot?.name);
		}
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1;
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	[Serializable]
	public class UnityEvent
	{
		private List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			calls.Add(call);
		}

		public void RemoveAllListeners()
		{
			calls.Clear();
		}

		public void Invoke()
		{
			foreach (UnityAction call in calls.ToArray())
			{
				call();
			}
		}
	}
}
