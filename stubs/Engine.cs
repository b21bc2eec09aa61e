// Stand-in for Unity's engine (UnityEngine): time, input, log, physics, gizmos, application and
// prefs, with only the members that src/ calls, and Engine, the host's side that drives a scene.
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine {

public static class Time {
	public static float deltaTime;
	public static float timeScale = 1;
	public static float fixedDeltaTime = 0.02f;
}

/// <summary>
/// The host sets the size.
/// </summary>
public static class Screen {
	public static int width;
	public static int height;
}

/// <summary>
/// The host sets the keys and buttons gone down this frame, the keys held, the axes and the mouse.
/// </summary>
public static class Input {
	public static readonly HashSet<string> keysDown = new HashSet<string>();
	public static readonly HashSet<string> keysHeld = new HashSet<string>();
	public static readonly HashSet<string> buttonsDown = new HashSet<string>();
	public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
	public static Vector3 mousePosition;

	public static bool GetKeyDown(string name) {
		return keysDown.Contains(name);
	}

	public static bool GetKey(string name) {
		return keysHeld.Contains(name);
	}

	public static bool GetButtonDown(string buttonName) {
		return buttonsDown.Contains(buttonName);
	}

	public static float GetAxis(string axisName) {
		return axes.GetValueOrDefault(axisName);
	}
}

public static class Debug {
	public static void Log(object message) {
		Console.WriteLine(message);
	}
}

public static class Physics {
	public static bool Linecast(Vector3 start, Vector3 end) {
		return CheckCapsule(start, end, 0);
	}

	/// <summary>
	/// True when a collider of an active object in the scene comes within radius of the segment.
	/// </summary>
	public static bool CheckCapsule(Vector3 start, Vector3 end, float radius) {
		Vector3 line = end - start;
		return Engine.scene.Where(g => g.active).SelectMany(g => g.components.OfType<Collider>()).Any(collider => {
			Vector3 center = collider.transform.position;
			float along = Mathf.Clamp01(Vector3.Dot(center - start, line) / Vector3.Dot(line, line));
			return Vector3.Distance(start + line * along, center) <= radius + collider.radius;
		});
	}
}

/// <summary>
/// Nothing is drawn: each call is kept in drawn, a line with its ends or an icon with its place.
/// </summary>
public static class Gizmos {
	public static Color color = Color.white;
	public static readonly List<(Vector3 from, Vector3 to, Color color, string icon)> drawn = new List<(Vector3, Vector3, Color, string)>();

	public static void DrawLine(Vector3 from, Vector3 to) {
		drawn.Add((from, to, color, null));
	}

	public static void DrawIcon(Vector3 center, string name) {
		drawn.Add((center, center, color, name));
	}
}

public enum RuntimePlatform {
	WindowsPlayer,
	WindowsWebPlayer,
	OSXWebPlayer
}

/// <summary>
/// The host sets the platform, the web player's srcValue and absoluteURL, and how far the level has
/// streamed (streamProgress, 0 to 1).
/// </summary>
public static class Application {
	public static RuntimePlatform platform;
	public static string srcValue = "";
	public static string absoluteURL = "";
	public static float streamProgress;
	public static string openedURL;
	public static string loadedLevelName;

	public static void OpenURL(string url) {
		openedURL = url;
	}

	public static void LoadLevel(string name) {
		loadedLevelName = name;
	}

	public static bool CanStreamedLevelBeLoaded(string levelName) {
		return streamProgress >= 1;
	}

	public static float GetStreamProgressForLevel(string levelName) {
		return streamProgress;
	}

	public static void Quit() {
		foreach (GameObject g in Engine.scene.ToList())
			g.SendMessage("OnApplicationQuit");
	}
}

/// <summary>
/// Kept in memory only.
/// </summary>
public static class PlayerPrefs {
	internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

	public static int GetInt(string key) {
		return ints.GetValueOrDefault(key);
	}

	public static void SetInt(string key, int value) {
		ints[key] = value;
	}
}

[AttributeUsage(AttributeTargets.Method)]
public class ContextMenu : Attribute {
	public ContextMenu(string itemName) {
	}
}

[AttributeUsage(AttributeTargets.Class)]
public class ExecuteInEditMode : Attribute {
}

/// <summary>
/// The host's side: the scene, and the frame loop that runs its scripts as Unity would.
/// </summary>
public static class Engine {
	public static readonly List<GameObject> scene = new List<GameObject>();
	internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
	static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
	static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	/// <summary>
	/// Awake on every script new since the last frame, then Start on each not yet started, Update on
	/// each of an active object, then one step of each coroutine started before this frame.
	/// </summary>
	public static void Frame(float deltaTime) {
		Time.deltaTime = deltaTime;
		var waiting = coroutines.ToList();
		var scripts = scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		foreach (MonoBehaviour script in scripts)
			if (awoken.Add(script))
				script.Call("Awake");
		foreach (MonoBehaviour script in scripts)
			if (started.Add(script))
				script.Call("Start");
		foreach (MonoBehaviour script in scripts)
			if (script.gameObject.active)
				script.Call("Update");
		foreach (var coroutine in waiting)
			if (coroutine.owner.gameObject.destroyed || !coroutine.routine.MoveNext())
				coroutines.Remove(coroutine);
		Input.keysDown.Clear();
		Input.buttonsDown.Clear();
	}

	/// <summary>
	/// Empties the scene and sets input, time, application, prefs and gizmos as at start.
	/// </summary>
	public static void Reset() {
		scene.Clear();
		coroutines.Clear();
		awoken.Clear();
		started.Clear();
		Input.keysDown.Clear();
		Input.keysHeld.Clear();
		Input.buttonsDown.Clear();
		Input.axes.Clear();
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f;
		Application.platform = RuntimePlatform.WindowsPlayer;
		Application.srcValue = Application.absoluteURL = "";
		Application.streamProgress = 0;
		Application.openedURL = Application.loadedLevelName = null;
		PlayerPrefs.ints.Clear();
		Gizmos.drawn.Clear();
	}
}
}
