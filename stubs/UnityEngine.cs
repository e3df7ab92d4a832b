// Stand-in for the Unity engine (UnityEngine): the members that src/ and the start call, enough for
// the scripts to run in a console program. It is not the engine: nothing is drawn or timed.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
	}

	/// <summary>Keeps the Euler angles it was made from; nothing here turns an object.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
		public static Quaternion Euler(float x, float y, float z) => Euler(new Vector3(x, y, z));
	}

	public struct Ray { }

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform => collider.transform;
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public class Object
	{
		public string name { get; set; }

		/// <summary>A copy of the GameObject, its components and the objects below it, at position.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = ((GameObject)original).Copy(null);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		/// <summary>Runs OnDestroy on the object's scripts, then drops it and the objects below it.</summary>
		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject == null) return;
			gameObject.SendMessage("OnDestroy");
			foreach (Transform child in gameObject.transform.children.ToList()) Destroy(child.gameObject);
			gameObject.transform.parent = null;
			GameObject.scene.Remove(gameObject);
		}

		/// <summary>The active scene objects of type T, and the components of type T on them.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object =>
			GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf { get; private set; } = true;
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(System.Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		/// <summary>Those on this object and on every object below it.</summary>
		public T[] GetComponentsInChildren<T>() =>
			components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

		/// <summary>Calls the method, private or public, on each MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.SetActive(activeSelf);
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.parent = parent;
			foreach (Component component in components.Where(c => !(c is Transform))) copy.components.Add(component.CopyTo(copy));
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the coroutine through at once, nested ones included.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext())
				if (routine.Current is IEnumerator nested) StartCoroutine(nested);
		}
	}

	/// <summary>A pause in a coroutine; the stand-in does not wait.</summary>
	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}

	/// <summary>Positions are world positions: moving a transform moves the objects below it.</summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 worldPosition;
		Transform parentTransform;

		public Vector3 position
		{
			get => worldPosition;
			set
			{
				foreach (Transform child in children) child.position += value - worldPosition;
				worldPosition = value;
			}
		}

		public Quaternion rotation { get; set; }

		/// <summary>A parent that is this transform or one below it would make a loop, and is refused.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				for (Transform t = value; t != null; t = t.parentTransform)
					if (t == this) return;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform root => parentTransform == null ? this : parentTransform.root;
		public Transform Find(string name) => children.Find(c => c.gameObject.name == name);
	}

	public class Material : Object { }

	/// <summary>Reading material gives this renderer's own copy of the material set last, named "(Instance)".</summary>
	public class Renderer : Component
	{
		Material shared, instance;

		public Material material
		{
			get
			{
				if (instance == null && shared != null) instance = new Material { name = shared.name + " (Instance)" };
				return instance;
			}
			set { shared = value; instance = null; }
		}
	}

	/// <summary>A box one unit a side, centred on its object's position.</summary>
	public class Collider : Component { }

	public static class Physics
	{
		/// <summary>The nearest active collider whose box the ray enters within maxDistance; never one it starts in.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			float nearest = float.MaxValue;
			float length = (float)System.Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
			foreach (Collider collider in Object.FindObjectsOfType<Collider>())
			{
				float enter = float.MinValue, exit = float.MaxValue;
				for (int axis = 0; axis < 3; axis++)
				{
					float from = origin[axis] - collider.transform.position[axis], step = direction[axis] / length;
					if (step == 0)
					{
						if (System.Math.Abs(from) > 0.5f) exit = float.MinValue;
						continue;
					}
					float t1 = (-0.5f - from) / step, t2 = (0.5f - from) / step;
					enter = System.Math.Max(enter, System.Math.Min(t1, t2));
					exit = System.Math.Min(exit, System.Math.Max(t1, t2));
				}
				if (enter >= 0 && enter <= exit && enter <= maxDistance && enter < nearest)
				{
					nearest = enter;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public static class Resources
	{
		/// <summary>The whole of Resources/path.txt beside the program, or null when there is none.</summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) : null;
		}
	}
}
