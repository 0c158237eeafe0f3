// Stand-in for the Unity engine, which can't be had here: its value types, and the components that only
// a renderer or physics would read (plain storage). Only what the game's scripts and the host example call.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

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

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	// kept as the Euler angles it was made from: only a renderer would turn by it
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(Vector3 euler)
		{
			return new Quaternion { eulerAngles = euler };
		}

		public static Quaternion Euler(float x, float y, float z)
		{
			return Euler(new Vector3(x, y, z));
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public static int Min(int a, int b)
		{
			return System.Math.Min(a, b);
		}
	}

	public class Sprite : Object
	{
	}

	public class Texture2D : Object
	{
		Color[] _pixels;
		public int width { get; private set; }
		public int height { get; private set; }

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			_pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color)
		{
			_pixels[y * width + x] = color;
		}

		public Color GetPixel(int x, int y)
		{
			return _pixels[y * width + x];
		}

		// uploads the pixels to the graphics card in Unity; nothing to do here
		public void Apply()
		{
		}
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Camera : Component
	{
		public Rect rect;
		public float fieldOfView;
		public float depth;
		public CameraClearFlags clearFlags;
		public Color32 backgroundColor;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class RectTransform : Component
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition;
	}
}
