// A stand-in for the Unity engine's UnityEngine library, so that the game's scripts build and run
// without the engine: only the members that the scripts call, and the few that a host needs to
// drive them. There is no renderer and no physics simulation: bodies move only when set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode { RightArrow, LeftArrow, Space, Escape }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
		public override string ToString() => $"({x}, {y}, {z}, {w})";
	}

	public class Object
	{
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var part in original.components.Where(c => !(c is Transform)))
			{
				var clone = (Component)part.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour)
					behaviour.started = false;
				copy.components.Add(clone);
			}
			return copy;
		}

		public static void Destroy(GameObject obj)
		{
			if (obj != null)
				Application.doomed.Add(obj);
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string name;
		public bool activeSelf = true;
		public Transform transform { get; }
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		/// <summary>A prefab is made with inScene false: it stays out of the scene.</summary>
		public GameObject(string name, bool inScene = true)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene)
				scene.Add(this);
		}

		/// <summary>
		/// Only sets the flag; Unity also sends OnEnable or OnDisable to the object's scripts.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var part = new T { gameObject = this };
			components.Add(part);
			return part;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Looks only on the object itself, while Unity also searches its children.
		/// </summary>
		public T GetComponentInChildren<T>() => GetComponent<T>();

		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeSelf && g.name == name);

		internal void Send(string message, params object[] args)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
				behaviour.Send(message, args);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public string name { get => gameObject.name; set => gameObject.name = value; }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message) => Console.WriteLine(message);

		public void Invoke(string methodName, float time) => Application.invokes.Add((Application.time + time, this, methodName));

		/// <summary>Calls the named message, private or public, as the engine does.</summary>
		internal void Send(string message, params object[] args)
		{
			var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, method.GetParameters().Length == 0 ? null : args);
		}
	}

	/// <summary>A box of unit size around its object's position.</summary>
	public class Collider : Component
	{
		public bool isTrigger;

		/// <summary>How far along the ray it enters the box; negative when it misses or starts inside.</summary>
		internal float Enter(Vector3 origin, Vector3 direction)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			var p = transform.position;
			float[] c = { p.x, p.y, p.z };
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (Math.Abs(o[i] - c[i]) > 0.5f)
						return -1;
					continue;
				}
				float a = (c[i] - 0.5f - o[i]) / d[i], b = (c[i] + 0.5f - o[i]) / d[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			return near <= far ? near : -1;
		}

		/// <summary>
		/// Every collider here is a unit box, so two overlap when their centres are under one unit
		/// apart on each axis; Unity uses each collider's own shape and size.
		/// </summary>
		internal bool Overlaps(Collider other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) < 1 && Math.Abs(a.y - b.y) < 1 && Math.Abs(a.z - b.z) < 1;
		}
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Only stored: nothing moves the body, while Unity's physics step moves it by its
		/// velocity.
		/// </summary>
		public Vector3 velocity;
	}

	public class Animator : Component
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			direction = direction * (1 / (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z));
			hitInfo = default;
			float nearest = float.PositiveInfinity;
			foreach (var box in Application.Live<Collider>())
			{
				float distance = box.Enter(origin, direction);
				if (distance >= 0 && distance <= maxDistance && distance < nearest)
				{
					nearest = distance;
					hitInfo = new RaycastHit { point = origin + direction * distance, collider = box };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public static class Debug
	{
		/// <summary>
		/// Draws nothing; Unity draws the line in the editor's Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}

	public static class Input
	{
		internal static KeyCode? key, last;
		internal static bool mouse;
		public static bool GetKey(KeyCode code) => key == code;
		/// <summary>
		/// True on every frame that Frame is given the key, just as GetKey; Unity gives true only
		/// on the frame the key goes down.
		/// </summary>
		public static bool GetKeyDown(KeyCode code) => key == code;
		public static bool GetKeyUp(KeyCode code) => last == code && key != code;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouse;
	}

	/// <summary>Scene loading, and the frame loop that a host plays.</summary>
	public static class Application
	{
		static string[] levels;
		static Action<string> sceneBuilder;
		static string next;
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static List<(double due, MonoBehaviour behaviour, string method)> invokes = new List<(double, MonoBehaviour, string)>();
		internal static double time;
		public static bool quit;
		public static string loadedLevelName;
		public static int loadedLevel => Array.IndexOf(levels, loadedLevelName);

		public static void LoadLevel(string name) => next = name;

		public static void LoadLevel(int index) => next = levels[index];

		/// <summary>
		/// Only sets a flag that the host's loop checks; Unity closes the running player.
		/// </summary>
		public static void Quit() => quit = true;

		/// <summary>For the host: the build's scene names in order, the scene builder, and the first scene.</summary>
		public static void Begin(string[] buildLevels, Action<string> builder, string first)
		{
			levels = buildLevels;
			sceneBuilder = builder;
			quit = false;
			Load(first);
		}

		static void Load(string name)
		{
			GameObject.scene.Clear();
			doomed.Clear();
			invokes.Clear();
			contacts.Clear();
			next = null;
			loadedLevelName = name;
			sceneBuilder(name);
		}

		internal static List<T> Live<T>() => GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToList();

		/// <summary>For the host: plays one frame of 0.02 s with that key held and pressed, the mouse button down, and a click on clicked.</summary>
		public static void Frame(KeyCode? key = null, bool mouse = false, GameObject clicked = null)
		{
			Input.key = key;
			Input.mouse = mouse;
			time += 0.02;
			foreach (var behaviour in Live<MonoBehaviour>().Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Send("Start");
			}
			clicked?.Send("OnMouseDown");
			foreach (var behaviour in Live<MonoBehaviour>().Where(b => b.started))
				behaviour.Send("Update");
			clicked?.Send("OnMouseUp");
			foreach (var call in invokes.Where(i => i.due <= time + 1e-4).ToList())
			{
				invokes.Remove(call);
				call.behaviour.Send(call.method);
			}
			var boxes = Live<Collider>();
			var touching = new HashSet<(Collider, Collider)>();
			// Only OnTriggerEnter is sent here; Unity also sends OnTriggerStay and OnTriggerExit.
			foreach (var a in boxes.Where(box => box.GetComponent<Rigidbody>() != null))
				foreach (var b in boxes.Where(box => box != a && (box.isTrigger || a.isTrigger) && box.Overlaps(a) && !touching.Contains((box, a))))
				{
					touching.Add((a, b));
					if (!contacts.Contains((a, b)))
					{
						a.gameObject.Send("OnTriggerEnter", b);
						b.gameObject.Send("OnTriggerEnter", a);
					}
				}
			contacts = touching;
			GameObject.scene.RemoveAll(doomed.Contains);
			doomed.Clear();
			if (next != null)
				Load(next);
			Input.last = Input.key;
			Input.key = null;
			Input.mouse = false;
		}
	}
}
