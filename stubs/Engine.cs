// Stand-in for Unity's player loop (not a Unity API): the host registers a builder per scene name,
// then runs frames. A frame, on active objects only: Awake and Start for new scripts (a Start that
// returns IEnumerator runs as a coroutine), Update, coroutines, due invokes, collisions, LateUpdate,
// OnGUI; then a requested scene loads: the old scene's objects go (not those kept by
// DontDestroyOnLoad), the builder runs, then Awake, OnLevelWasLoaded and Start. Time advances by a
// fixed step times Time.timeScale.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GooglePlayGames;

namespace UnityEngine
{
	public static class Engine
	{
		public const float step = 0.02f;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> log = new List<string>(), drawn = new List<string>();
		public static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		public static Vector2? click;
		public static string scene, prefsPath = "playerprefs.txt", ipAddress = "127.0.0.1";
		public static bool quit;
		internal static (string name, AsyncOperation op)? pending;
		internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		static readonly HashSet<(Rigidbody, MonoBehaviour)> contacts = new HashSet<(Rigidbody, MonoBehaviour)>();

		/// <summary>Empties the world and the engine's state, and reads PlayerPrefs from prefsPath anew.</summary>
		public static void Reset(string prefs)
		{
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear(); log.Clear(); drawn.Clear(); keysUp.Clear(); invokes.Clear(); coroutines.Clear(); contacts.Clear(); Input.axes.Clear();
			scene = null; pending = null; click = null; quit = false;
			Time.time = 0; Time.timeScale = 1; prefsPath = prefs; PlayerPrefs.Forget();
			Social.Active = null; PlayGamesPlatform.Instance = new PlayGamesPlatform();
		}

		public static IEnumerable<T> Active<T>() where T : Component
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		static IEnumerable<MonoBehaviour> Scripts() { return Active<MonoBehaviour>().Where(b => b.enabled); }

		/// <summary>Calls a message on a script by reflection; false when it has no such method. What the method throws is logged.</summary>
		internal static bool Send(MonoBehaviour b, string message, object value = null)
		{
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			try {
				if (m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator routine) {
					coroutines.Add((b, routine));
					Resume(b, routine);
				}
			}
			catch (TargetInvocationException e) {
				Debug.Log("Exception in " + b.GetType().Name + "." + message + ": " + e.InnerException.Message);
			}
			return true;
		}

		static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner || (routine.Current is AsyncOperation op && !op.isDone)) return;
			if (!routine.MoveNext()) coroutines.Remove((owner, routine));
		}

		static void Awaken()
		{
			foreach (MonoBehaviour b in Active<MonoBehaviour>().Where(b => !b.awoken)) {
				b.awoken = true;
				Send(b, "Awake");
			}
		}

		static void StartNewScripts()
		{
			for (Awaken(); Scripts().Any(b => !b.started); Awaken())
				foreach (MonoBehaviour b in Scripts().Where(b => !b.started)) {
					b.started = true;
					Send(b, "Start");
				}
		}

		public static void Frame()
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			StartNewScripts();
			foreach (MonoBehaviour b in Scripts()) Send(b, "Update");
			foreach ((MonoBehaviour owner, IEnumerator routine) in coroutines.ToList()) Resume(owner, routine);
			foreach (var call in invokes.Where(i => i.time <= Time.time).ToList()) {
				invokes.Remove(call);
				if (call.owner) Send(call.owner, call.method);
			}
			foreach (Rigidbody body in Active<Rigidbody>())
				foreach (MonoBehaviour b in Scripts().Where(b => b.gameObject != body.gameObject && b.GetType().GetMethod("OnCollisionEnter") != null)) {
					bool touching = (b.transform.position - body.transform.position).magnitude < 1;
					if (!touching) contacts.Remove((body, b));
					else if (contacts.Add((body, b))) Send(b, "OnCollisionEnter", new Collision());
				}
			foreach (MonoBehaviour b in Scripts()) Send(b, "LateUpdate");
			drawn.Clear();
			GUI.matrix = Matrix4x4.identity;
			foreach (MonoBehaviour b in Scripts()) Send(b, "OnGUI");
			keysUp.Clear();
			click = null;
			if (pending is (string name, AsyncOperation op)) Load(name, op);
		}

		static void Load(string name, AsyncOperation op)
		{
			pending = null;
			foreach (GameObject o in objects.Where(o => !Root(o).persistent).ToList()) {
				o.destroyed = true;
				objects.Remove(o);
			}
			scene = name;
			scenes[name]();
			op.isDone = true;
			Awaken();
			foreach (MonoBehaviour b in Scripts()) Send(b, "OnLevelWasLoaded");
			// Start runs before the player can act in the new scene.
			StartNewScripts();
		}

		static GameObject Root(GameObject o) { return o.transform.parent ? Root(o.transform.parent.gameObject) : o; }
	}
}
