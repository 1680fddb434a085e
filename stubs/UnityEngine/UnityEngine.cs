// Stand-in for the Unity engine, which these machines lack: only the types and members that the game's
// scripts use, plus GameObject.SendMessage, by which the host (example/) sends the engine's messages.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Color
	{
		public float r, g, b;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
	}

	public class Sprite { public string name; }

	public enum KeyCode { Escape = 27 }

	public static class Mathf { public static float Floor(float f) => MathF.Floor(f); }

	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	public static class AudioListener { public static bool pause; }

	public static class Input
	{
		// Set by the host for the one frame in which it presses that key.
		public static KeyCode? pressed;
		public static bool GetKeyDown(KeyCode key) => pressed == key;
	}

	public static class Application
	{
		public static string persistentDataPath = ".";
		public static string loadedLevelName;
		/// <summary>
		/// Only prints and records the name and empties the object list, where Unity actually loads
		/// the named level.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Console.WriteLine("LoadLevel " + name);
			loadedLevelName = name;
			GameObject.scene.Clear();
		}
		/// <summary>
		/// Only prints the address, where Unity opens it in a browser.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	public class GameObject
	{
		public static List<GameObject> scene = new List<GameObject>();
		public string name;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }
		public GameObject gameObject => this;
		List<Component> components = new List<Component>();

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			scene.Add(this);
			if (!types.Contains(typeof(RectTransform)))
				types = types.Prepend(typeof(Transform)).ToArray();
			foreach (Type t in types) {
				var c = (Component)Activator.CreateInstance(t);
				c.gameObject = this;
				components.Add(c);
				transform ??= c as Transform;
			}
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => activeSelf = value;
		public static GameObject Find(string name) => scene.Find(g => g.name == name && g.activeInHierarchy);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// A message that no component's method takes is silently ignored here, while Unity's
		/// SendMessage by default logs an error for a missing receiver.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component c in components)
				c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		public AudioSource audio => GetComponent<AudioSource>();
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component, IEnumerable
	{
		List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position { get; set; }
		public Transform parent {
			get => parentTransform;
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}
		public IEnumerator GetEnumerator() => children.GetEnumerator();
	}

	public class RectTransform : Transform { }

	public class Behaviour : Component { public bool enabled { get; set; } = true; }

	public class MonoBehaviour : Behaviour { }

	public class SpriteRenderer : Component { public Sprite sprite; }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5, aspect = 1;
		/// <summary>
		/// Takes the first object holding a Camera, where Unity returns the enabled camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main => GameObject.scene.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		// Orthographic: the viewport's 0..1 spans 2 * orthographicSize in height and aspect times that in width.
		public Vector3 ViewportToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - 0.5f) * 2 * orthographicSize * aspect, c.y + (p.y - 0.5f) * 2 * orthographicSize, c.z + p.z);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
	}

	public class Button : MonoBehaviour { }

	public class ScrollRect : MonoBehaviour { public RectTransform content; }
}
