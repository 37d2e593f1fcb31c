// Stand-in for Unity's runtime services the scripts call: Time, Application (level loads, platform),
// PlayerPrefs (in memory), Screen, Debug, Input (host-pressed buttons, keys, axes, clicks) and
// Social (the platform's sign-in and achievements service). Not Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, Android, LinuxPlayer, tvOS }

	public enum KeyCode
	{
		None, Space, Return, Escape,
		JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4,
		JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9,
		JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13, JoystickButton14,
		JoystickButton15, JoystickButton16, JoystickButton17, JoystickButton18, JoystickButton19
	}

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float smoothDeltaTime { get { return 0.02f; } }
		public static float time { get { return (float)EngineHost.time; } }
		public static float realtimeSinceStartup { get { return (float)EngineHost.time; } }
		public static int frameCount { get; internal set; }
	}

	public static class Application
	{
		/// <summary>Set by the host; a desktop player unless it says otherwise.</summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; }
		static readonly List<string> levels = new List<string>();

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			if (!levels.Contains(name)) levels.Add(name);
			EngineHost.pendingLevel = name;
			EngineHost.pendingIndex = levels.IndexOf(name);
		}
		public static void LoadLevel(int index)
		{
			EngineHost.pendingLevel = index < levels.Count ? levels[index] : index.ToString();
			EngineHost.pendingIndex = index;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static float GetFloat(string key, float defaultValue = 0f) { object v; return prefs.TryGetValue(key, out v) && v is float f ? f : defaultValue; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
		public static void LogException(Exception exception) { Console.Error.WriteLine(exception); }
	}

	public class Gyroscope { public bool enabled; }

	public static class Input
	{
		static readonly HashSet<string> buttons = new HashSet<string>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static bool mouseDown;
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static Gyroscope gyro = new Gyroscope();

		public static bool GetButtonDown(string buttonName) { return buttons.Contains(buttonName); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

		/// <summary>Host: the button reads as down for the next frame.</summary>
		public static void PressButton(string buttonName) { buttons.Add(buttonName); }
		/// <summary>Host: the key reads as down for the next frame.</summary>
		public static void PressKey(KeyCode key) { keys.Add(key); }
		/// <summary>Host: the axis keeps this value until set again.</summary>
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		/// <summary>Host: mouse button 0 goes down at this screen point for the next frame.</summary>
		public static void Click(Vector2 screenPoint) { mousePosition = screenPoint; mouseDown = true; }

		internal static void EndFrame() { buttons.Clear(); keys.Clear(); mouseDown = false; }
		internal static void Reset() { EndFrame(); axes.Clear(); mousePosition = acceleration = Vector3.zero; gyro = new Gyroscope(); }
	}

	public class LocalUser
	{
		public bool authenticated { get; private set; }
		public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
	}

	public static class Social
	{
		/// <summary>The achievements reported complete, in order, each once.</summary>
		public static readonly List<string> reported = new List<string>();
		public static LocalUser localUser = new LocalUser();
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (!localUser.authenticated) { callback(false); return; }
			if (progress >= 100.0 && !reported.Contains(achievementID))
			{
				reported.Add(achievementID);
				Console.WriteLine("Achievement reported: " + achievementID);
			}
			callback(true);
		}
	}
}
