// The example host: it plays the engine's part for the game. It creates the StartUpController
// object, loads mainMenuScene, then reads a command a line from standard input, runs a frame after
// each (and the first frame of a scene that it loaded) and prints the scene name, the active
// objects, each active Text, what GUI drew and what was logged. Settings: GAME_PREFS (the
// PlayerPrefs file), GAME_DEVICE_IP (the device's address, 0.0.0.0 for offline),
// GAME_SIGNIN=refuse (Play Games sign-in fails).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	static void Main()
	{
		Engine.prefsPath = Environment.GetEnvironmentVariable("GAME_PREFS") ?? Engine.prefsPath;
		Engine.ipAddress = Environment.GetEnvironmentVariable("GAME_DEVICE_IP") ?? Engine.ipAddress;
		PlayGamesPlatform.refuseSignIn = Environment.GetEnvironmentVariable("GAME_SIGNIN") == "refuse";
		Console.Write(Start());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Console.Write(Run(line));
		// As Unity does when the player quits.
		PlayerPrefs.Save();
	}

	public static string Start()
	{
		Scenes.Register();
		Scenes.StartUp();
		Application.LoadLevel("mainMenuScene");
		return FrameAndReport();
	}

	/// <summary>Runs one command (see README), then a frame, and returns the report.</summary>
	public static string Run(string line)
	{
		string[] w = line.Trim().Split(' ');
		try {
			switch (w[0]) {
			case "key": Engine.keysUp.Add(Enum.Parse<KeyCode>(w[1])); break;
			case "click": Engine.click = new Vector2(Number(w[1]), Number(w[2])); break;
			case "set": Set(w[1], w[2], w[3], w[4]); break;
			case "frames": for (int i = 1; i < int.Parse(w[1]); i++) Engine.Frame(); break;
			case "load": Application.LoadLevel(line.Trim().Substring(5)); break;
			case "quit": Engine.quit = true; return "";
			default: Press(w[0]); break;
			}
		}
		catch (Exception e) {
			Debug.Log("Error: " + (e.InnerException ?? e).Message);
		}
		return FrameAndReport();
	}

	/// <summary>Runs a frame and, where it loaded a scene, the new scene's first frame, as the player sees it; returns the report.</summary>
	static string FrameAndReport()
	{
		for (string before = Engine.scene; ; before = Engine.scene) {
			Engine.Frame();
			if (Engine.scene == before) break;
		}
		return Report();
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	static Vector3 Vector(float[] v) { return new Vector3(v[0], v[1], v[2]); }

	static void Press(string name)
	{
		GameObject o = Engine.objects.FirstOrDefault(b => b.name == name && b.activeInHierarchy && b.GetComponent<Button>());
		if (o) o.GetComponent<Button>().onClick();
		else Debug.Log("Error: no active button " + name);
	}

	/// <summary>Sets a field or property of a component, as the inspector, a slider or the physics would; "Input axis NAME" sets an input axis.</summary>
	static void Set(string obj, string component, string member, string value)
	{
		if (obj == "Input") {
			Input.axes[member] = Number(value);
			return;
		}
		Component c = Engine.objects.OrderBy(o => !o.activeInHierarchy).First(o => o.name == obj).GetComponent(component);
		MemberInfo m = c.GetType().GetMember(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)[0];
		FieldInfo field = m as FieldInfo;
		PropertyInfo property = m as PropertyInfo;
		Type type = field != null ? field.FieldType : property.PropertyType;
		object parsed = type == typeof(Vector3) ? Vector(value.Split(',').Select(Number).ToArray()) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		if (field != null) field.SetValue(c, parsed);
		else property.SetValue(c, parsed);
	}

	public static string Report()
	{
		StringBuilder s = new StringBuilder("scene: " + Engine.scene + "\n");
		s.Append("objects: " + string.Join(", ", Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.name)) + "\n");
		foreach (Text t in Engine.Active<Text>()) s.Append("text " + t.gameObject.name + ": " + t.text + "\n");
		foreach (string d in Engine.drawn) s.Append("gui: " + d + "\n");
		foreach (string l in Engine.log) s.Append("log: " + l + "\n");
		Engine.log.Clear();
		return s.ToString();
	}
}
