// Stand-in for the Unity engine's player loop, scene loading and static services (Application, Time,
// Input, PlayerPrefs, Physics, Random, Debug). Nothing is rendered and no device is used: what the
// game asks of the store, the OS or the speakers is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The scene's objects and the frame loop. The host registers the scene list and the builder that
	/// makes each scene's objects, then runs frames.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static string[] levels;
		public static Action<string> build;
		public static bool quit;
		internal static string pending;
		internal static List<(float, GameObject)> due = new List<(float, GameObject)>();
		internal static StreamWriter log = new StreamWriter("player.log") { AutoFlush = true };
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		/// <summary>
		/// Every scene object goes, then the builder makes the named scene, matched as Unity matches it,
		/// without regard to case.
		/// </summary>
		public static void Load (string name)
		{
			int index = Array.FindIndex(levels, l => string.Equals(l, name, StringComparison.OrdinalIgnoreCase));
			if (index < 0)
			{
				Console.WriteLine("no level " + name);
				return;
			}
			foreach (GameObject g in objects.ToArray()) Remove(g);
			due.Clear();
			touching.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = levels[index];
			build(levels[index]);
		}

		/// <summary>
		/// One frame: Start of new scripts, Update, LateUpdate, collisions, due destroys, then a pending
		/// level load. Input that lasts one frame is cleared.
		/// </summary>
		public static void Frame ()
		{
			Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			for (List<MonoBehaviour> fresh; (fresh = Scripts(false)).Count > 0; )
			{
				foreach (MonoBehaviour s in fresh)
				{
					s.started = true;
					Send(s, "Start", null);
				}
			}
			foreach (string message in new[] { "Update", "LateUpdate" })
			{
				foreach (MonoBehaviour s in Scripts(true))
				{
					if (s && s.enabled && s.gameObject.activeInHierarchy) Send(s, message, null);
				}
			}
			Collide();
			foreach ((float, GameObject) d in due.Where(d => d.Item1 <= Time.time).ToList())
			{
				due.Remove(d);
				Remove(d.Item2);
			}
			if (pending != null)
			{
				string name = pending;
				pending = null;
				Load(name);
			}
			Input.mouseDown = Input.mouseUp = Input.escape = false;
		}

		internal static void Remove (GameObject g)
		{
			if (!g) return;
			g.destroyed = true;
			g.components.ForEach(c => c.destroyed = true);
			objects.Remove(g);
			g.transform.parent = null;
			foreach (Transform c in g.transform.children.ToArray()) Remove(c.gameObject);
		}

		/// <summary>
		/// The components of the active objects.
		/// </summary>
		internal static IEnumerable<Component> Active ()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components);
		}

		internal static List<BoxCollider> Boxes ()
		{
			return Active().OfType<BoxCollider>().Where(b => b.enabled).ToList();
		}

		static List<MonoBehaviour> Scripts (bool started)
		{
			return Active().OfType<MonoBehaviour>().Where(s => s.enabled && s.started == started).ToList();
		}

		static void Send (Component c, string message, object arg)
		{
			MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try
			{
				m.Invoke(c, arg == null ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		/// <summary>
		/// OnCollisionEnter goes to the scripts of both objects when a box of an object with a
		/// Rigidbody starts to overlap another object's box.
		/// </summary>
		static void Collide ()
		{
			List<BoxCollider> boxes = Boxes();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					if (a.transform.root == b.transform.root || !a.GetComponent<Rigidbody>() && !b.GetComponent<Rigidbody>()) continue;
					if (!Overlap(a, b))
					{
						touching.Remove((a, b));
					}
					else if (touching.Add((a, b)))
					{
						foreach (Component s in a.gameObject.components.ToArray()) Send(s, "OnCollisionEnter", new Collision { collider = b });
						foreach (Component s in b.gameObject.components.ToArray()) Send(s, "OnCollisionEnter", new Collision { collider = a });
					}
				}
			}
		}

		static bool Overlap (BoxCollider a, BoxCollider b)
		{
			for (int k = 0; k < 3; k++)
			{
				if (Math.Abs(a.transform.position[k] - b.transform.position[k]) > (a.Extent(k) + b.Extent(k))) return false;
			}
			return true;
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static int loadedLevel;

		public static void LoadLevel (string name)
		{
			Console.WriteLine("LoadLevel " + name);
			Engine.pending = name;
		}

		public static void LoadLevel (int index)
		{
			LoadLevel(Engine.levels[index]);
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit ()
		{
			Console.WriteLine("Quit");
			Engine.quit = true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime, time;
		public static float unscaledDeltaTime = 0.02f;
	}

	/// <summary>
	/// Set by the host: the mouse, button and Escape for one frame, the axes while held.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseUp, escape;
		public static float horizontal, vertical;

		public static bool GetMouseButtonDown (int button) { return mouseDown; }
		public static bool GetMouseButtonUp (int button) { return mouseUp; }
		public static bool GetKeyDown (KeyCode key) { return escape; }
		public static float GetAxis (string axis) { return axis == "Horizontal" ? horizontal : vertical; }
	}

	public enum KeyCode { Escape }

	/// <summary>
	/// Kept in a file in the working folder, so progress outlives a run.
	/// </summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();

		public static int GetInt (string key)
		{
			int value;
			prefs.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			prefs[key] = value;
			Save();
		}

		public static void DeleteAll ()
		{
			prefs.Clear();
			Save();
		}

		static void Save ()
		{
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity);
		}

		/// <summary>
		/// The nearest enabled box of an active object along the ray. A box that holds the origin is
		/// not hit.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit { distance = distance };
			Vector3 d = direction.normalized;
			foreach (BoxCollider box in Engine.Boxes())
			{
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int k = 0; k < 3; k++)
				{
					float low = box.transform.position[k] - box.Extent(k) - origin[k], high = low + 2 * box.Extent(k);
					if (d[k] == 0)
					{
						if (low > 0 || high < 0) far = -1;
						continue;
					}
					near = Math.Max(near, Math.Min(low / d[k], high / d[k]));
					far = Math.Min(far, Math.Max(low / d[k], high / d[k]));
				}
				if (near >= 0 && near <= far && near <= hit.distance)
				{
					hit = new RaycastHit { collider = box, distance = near, point = origin + d * near };
				}
			}
			return hit.collider != null;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int seed { set { random = new System.Random(value); } }

		public static int Range (int min, int max) { return random.Next(min, max); }
	}

	public static class Mathf
	{
		public static float MoveTowards (float current, float target, float maxDelta)
		{
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
	}

	public static class Debug
	{
		public static void DrawRay (Vector3 start, Vector3 direction, Color color) { }
	}
}
