// Stand-in for the Unity engine's value types and the components the game uses: cameras, colliders,
// renderers, text and audio. Nothing is drawn and no sound is made: a played clip is printed.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 one = new Vector3(1, 1, 1), forward = new Vector3(0, 0, 1);

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return this / magnitude; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator / (Vector3 a, float f) { return new Vector3(a.x / f, a.y / f, a.z / f); }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }

		public override string ToString () { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	/// <summary>
	/// A rotation, kept as euler angles.
	/// </summary>
	public struct Quaternion
	{
		internal Vector3 euler;
		public static readonly Quaternion identity = new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;
		public static readonly Color white = new Color(1, 1, 1), gray = new Color(0.5f, 0.5f, 0.5f), red = new Color(1, 0, 0);

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString () { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public class Collision
	{
		public Collider collider;
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type type) { }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindWithTag("MainCamera");
				return g ? g.GetComponent<Camera>() : null;
			}
		}

		/// <summary>
		/// A plain mapping: the ray starts at the camera's position moved by the point's x and y, and
		/// runs along the camera's forward.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 point) { return new Ray(transform.position + new Vector3(point.x, point.y, 0), transform.forward); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// An axis-aligned box at the object's position, sized by size times localScale.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal float Extent (int axis) { return size[axis] * transform.localScale[axis] / 2; }
	}

	public class Rigidbody : Component { }

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class MeshRenderer : Component
	{
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float pitch = 1;

		public void PlayOneShot (AudioClip clip) { Console.WriteLine("PlayOneShot " + clip.name + " pitch " + pitch); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
