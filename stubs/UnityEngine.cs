// Stand-in for the Unity engine, which is not here: not Unity itself. It holds the members that the
// scripts in src/ call and what a host needs to drive a scene without the engine: the live objects
// (GameObject.scene), SendMessage for the engine's calls, EndFrame, and Time.deltaTime for the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// A copy of original with copies of its components, put in the scene.
		public static GameObject Instantiate(GameObject original)
		{
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = original.transform.position;
			foreach (var c in original.components) {
				var clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy;
		}

		// As in the engine, the object stays in the scene, and is found, until the frame ends.
		public static void Destroy(Object obj) => GameObject.dying.Add(obj as GameObject);

		public static T FindObjectOfType<T>() => GameObject.scene.Where(g => g.activeSelf).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	public class GameObject : Object
	{
		// The live objects of the one scene; a prefab is a GameObject taken out of it.
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<GameObject> dying = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			scene.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;

		// Called by whoever runs the frames, after Update: takes the destroyed objects out of the scene.
		public static void EndFrame()
		{
			scene.RemoveAll(dying.Contains);
			dying.Clear();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		// Calls methodName, private too, on each component that has it, as the engine calls Awake,
		// Start, Update, OnTriggerEnter and OnTriggerExit.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var c in components.ToArray()) {
				var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}

		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeSelf && g.name == name);

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

		public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.activeSelf && g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name => gameObject.name;
	}

	public class MonoBehaviour : Component { }

	public class Collider : Component { }

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Transform parent;

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public void Translate(float x, float y, float z) => localPosition += new Vector3(x, y, z);
	}

	public class Animator : Component
	{
		Dictionary<string, int> ints = new Dictionary<string, int>();
		public void SetInteger(string name, int value) => ints[name] = value;
		public int GetInteger(string name) => ints.GetValueOrDefault(name);
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public bool enabled = true;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Sprite : Object { }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	}

	public struct Vector2 { }

	public static class Mathf
	{
		public static float Abs(float f) => MathF.Abs(f);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine(message);
	}

	public static class Time
	{
		// Set by whoever runs the frames.
		public static float deltaTime;
	}

	public static class Random
	{
		public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
	}
}
