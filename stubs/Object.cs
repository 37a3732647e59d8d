// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		/// <summary>
		/// A destroyed object is false and equals null, as in Unity.
		/// </summary>
		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
		public static bool operator != (Object a, Object b) { return !(a == b); }

		/// <summary>
		/// Clones the object with its children and components; for a component, returns the clone's.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = source.Clone(null);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			if (original is GameObject) return clone;
			return clone.components[source.components.IndexOf((Component)original)];
		}

		/// <summary>
		/// Destroys a game object now, or after t seconds of game time.
		/// </summary>
		public static void Destroy (Object o, float t = 0)
		{
			// This cast throws for a component, whereas Unity's Destroy also accepts components.
			// With no delay the object goes at once, while Unity removes it after the current
			// update loop.
			if (t > 0) Engine.due.Add((Time.time + t, (GameObject)o));
			else Engine.Remove((GameObject)o);
		}

		public static Object[] FindObjectsOfType (Type type)
		{
			return Engine.Active().Where(type.IsInstanceOfType).ToArray();
		}

		public static Object FindObjectOfType (Type type)
		{
			return FindObjectsOfType(type).FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// This stub only sets the flag, whereas Unity also calls OnEnable or OnDisable on the
		/// object's scripts.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent (Type type)
		{
			// No Awake runs here, whereas Unity calls Awake on an added script at once. This
			// stub's first call is Start, in the next Frame.
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find (string name) { return Engine.objects.Find(g => g.name == name && g.activeInHierarchy); }

		public static GameObject FindWithTag (string tag) { return Engine.objects.Find(g => g.tag == tag && g.activeInHierarchy); }

		internal GameObject Clone (Transform parent)
		{
			GameObject clone = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			clone.transform.position = transform.position;
			clone.transform.eulerAngles = transform.eulerAngles;
			clone.transform.localScale = transform.localScale;
			clone.transform.parent = parent;
			foreach (Component c in components.Skip(1))
			{
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				copy.started = false;
				clone.components.Add(copy);
			}
			foreach (Transform child in transform.children) child.gameObject.Clone(clone.transform);
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		internal new object MemberwiseClone () { return base.MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		/// <summary>
		/// Writes to the player log, not the console.
		/// </summary>
		public static void print (object message) { Engine.log.WriteLine(message); }
	}

	/// <summary>
	/// World position, with children keeping their offset when it moves, and euler rotation applied
	/// as Unity applies it: z, then x, then y.
	/// </summary>
	public class Transform : Component
	{
		Vector3 place, euler;
		Transform up;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return place; }
			set
			{
				Vector3 move = value - place;
				place = value;
				foreach (Transform c in children) c.position += move;
			}
		}

		public Vector3 eulerAngles
		{
			get { return euler; }
			set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		/// <summary>
		/// This returns the world angles even for a child, whereas Unity gives angles relative to
		/// the parent.
		/// </summary>
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
		public Quaternion rotation { get { return new Quaternion { euler = euler }; } set { eulerAngles = value.euler; } }

		public Transform parent
		{
			get { return up; }
			set
			{
				if (up != null) up.children.Remove(this);
				up = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform root { get { return up == null ? this : up.root; } }
		public int childCount { get { return children.Count; } }
		public Vector3 forward { get { return TransformDirection(Vector3.forward); } }
		public Vector3 right { get { return TransformDirection(new Vector3(1, 0, 0)); } }

		public Transform GetChild (int index) { return children[index]; }
		public Transform FindChild (string name) { return children.Find(c => c.name == name); }

		public Vector3 TransformDirection (Vector3 v)
		{
			double x = euler.x * Math.PI / 180, y = euler.y * Math.PI / 180, z = euler.z * Math.PI / 180;
			v = new Vector3((float)(v.x * Math.Cos(z) - v.y * Math.Sin(z)), (float)(v.x * Math.Sin(z) + v.y * Math.Cos(z)), v.z);
			v = new Vector3(v.x, (float)(v.y * Math.Cos(x) - v.z * Math.Sin(x)), (float)(v.y * Math.Sin(x) + v.z * Math.Cos(x)));
			return new Vector3((float)(v.x * Math.Cos(y) + v.z * Math.Sin(y)), v.y, (float)(v.z * Math.Cos(y) - v.x * Math.Sin(y)));
		}

		public void Translate (float x, float y, float z) { position += TransformDirection(new Vector3(x, y, z)); }
		/// <summary>
		/// This adds to the world euler angles, whereas Unity's Rotate by default turns about the
		/// object's own axes.
		/// </summary>
		public void Rotate (float x, float y, float z) { eulerAngles += new Vector3(x, y, z); }
		public void LookAt (Transform target) { LookAt(target.position); }

		public void LookAt (Vector3 point)
		{
			Vector3 d = point - place;
			eulerAngles = new Vector3((float)(Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}

		static float Wrap (float a)
		{
			a %= 360;
			return a < 0 ? a + 360 : a;
		}
	}
}
