// Stand-in for the Unity engine (namespace UnityEngine): objects, components and the services the
// game's scripts call, with the members they use. The player loop that runs them is in Engine.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed && !(o is Component c && c.gameObject != null && c.gameObject.destroyed); }

		public static Object FindObjectOfType(Type type)
		{
			return Engine.Active<Component>().FirstOrDefault(type.IsInstanceOfType);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			((o as GameObject) ?? ((Component)o).gameObject).persistent = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool persistent;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		public void SendMessage(string message) { SendMessage(message, null); }

		public void SendMessage(string message, object value)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Send(b, message, value);
			if (!received) Debug.Log("Error: SendMessage " + message + " has no receiver on " + name);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string message) { gameObject.SendMessage(message); }
		public void SendMessage(string message, object value) { gameObject.SendMessage(message, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }
		public void Invoke(string method, float time) { Engine.invokes.Add((this, method, Time.time + time)); }
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field in this stub: moving a parent does not move its children, unlike Unity,
		/// where children follow their parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		public Transform parent;
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass, velocity;
		public float drag;
		public bool freezeRotation;
	}

	public class WheelCollider : Component
	{
		public float rpm, motorTorque, steerAngle;
	}

	public class Camera : Behaviour { }

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Collision { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying;
		/// <summary>
		/// This stub plays no sound; it only marks the source as playing and logs its object's
		/// name.
		/// </summary>
		public void Play() { isPlaying = true; Debug.Log("Play " + gameObject.name); }
		public void Stop() { isPlaying = false; }
	}

	public class Texture : Object { }

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), button = new GUIStyle();
	}

	/// <summary>Immediate-mode GUI: what is drawn is kept in Engine.drawn for the host to print.</summary>
	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin current = defaultSkin;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin { get { return current; } set { current = value ?? defaultSkin; } }

		public static void Label(Rect r, string text, GUIStyle style) { Engine.drawn.Add("Label " + r + " " + text); }
		public static void DrawTexture(Rect r, Texture image) { Engine.drawn.Add("Texture " + r + " " + image?.name); }
		public static bool Button(Rect r, Texture image, GUIStyle style) { return Button(r, "texture " + image?.name); }

		public static bool Button(Rect r, string text)
		{
			Engine.drawn.Add("Button " + r + " " + text);
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y, 0)), b = matrix.MultiplyPoint3x4(new Vector3(r.x + r.width, r.y + r.height, 0));
			if (!(Engine.click is Vector2 c) || c.x < a.x || c.x >= b.x || c.y < a.y || c.y >= b.y) return false;
			Engine.click = null;
			return true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime, time;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static Vector3 acceleration;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool GetKeyUp(KeyCode key) { return Engine.keysUp.Contains(key); }
		public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0; }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1024 by 768 in this stub, whereas Unity reports the real screen size.
		/// </summary>
		public static int width = 1024, height = 768;
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public class AsyncOperation
	{
		public bool isDone;
	}

	public static class Application
	{
		/// <summary>
		/// Fixed in this stub, so every platform check the game makes sees LinuxPlayer.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		/// <summary>
		/// In this stub, the host's loop stops after the current command instead of the application
		/// closing.
		/// </summary>
		public static void Quit() { Debug.Log("Quit"); Engine.quit = true; }
		public static void LoadLevel(string name) { LoadLevelAsync(name); }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			if (name != null && Engine.scenes.ContainsKey(name)) Engine.pending = (name, op);
			else Debug.Log("Error: scene '" + name + "' couldn't be loaded: it has no builder");
			return op;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.log.Add(message + ""); }
	}

	/// <summary>Typed keys kept in a text file, a line each: type, key, value.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(Engine.prefsPath))
					foreach (string[] p in File.ReadAllLines(Engine.prefsPath).Select(l => l.Split(' ', 3)).Where(p => p.Length == 3))
						values[p[1]] = p[0] == "int" ? int.Parse(p[2]) : p[0] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : p[2];
				return values;
			}
		}

		internal static void Forget() { values = null; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static int GetInt(string key, int fallback = 0) { return Values.TryGetValue(key, out object v) && v is int i ? i : fallback; }
		public static float GetFloat(string key, float fallback = 0) { return Values.TryGetValue(key, out object v) && v is float f ? f : fallback; }

		public static void Save()
		{
			File.WriteAllLines(Engine.prefsPath, Values.Select(p => (p.Value is int ? "int" : p.Value is float ? "float" : "string")
				+ " " + p.Key + " " + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
	}

	public class NetworkPlayer
	{
		public string ipAddress { get { return Engine.ipAddress; } }
	}

	public static class Network
	{
		public static NetworkPlayer player { get { return new NetworkPlayer(); } }
	}

	/// <summary>The Android plug-in bridge: no Java here, so each call is logged with its arguments.</summary>
	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void Call(string method, params object[] args) { Debug.Log("Android " + className + "." + method + "(" + string.Join(", ", args) + ")"); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		/// <summary>
		/// Unlike Unity, this stub calls no Java method: whatever the method, it returns a new
		/// AndroidJavaObject for the same class name, and a T other than AndroidJavaObject fails
		/// the cast.
		/// </summary>
		public T CallStatic<T>(string method) { return (T)(object)new AndroidJavaObject(className); }
	}
}
