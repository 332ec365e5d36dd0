// Stands in for Unity's small services: Time, Debug, Application, Screen, Input/KeyCode, Resources,
// PlayerPrefs (kept in the file named by PLAYERPREFS_FILE), SceneManager, AndroidJavaClass (no JVM
// here), UnityException, the inspector attributes and the SocialPlatforms namespaces.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static int frameCount { get; private set; }

		internal static void Advance(float delta)
		{
			frameCount++;
			// Unity caps each frame's delta at Time.maximumDeltaTime. Here the given delta is only
			// scaled by timeScale and is not capped.
			deltaTime = delta * timeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
		}

		internal static void Reset()
		{
			deltaTime = time = timeSinceLevelLoad = 0;
			timeScale = 1;
			frameCount = 0;
		}
	}

	// The log goes to standard error; standard output is the host's screen.
	public static class Debug
	{
		static void Write(string prefix, object message) => Console.Error.WriteLine(prefix + (message ?? "Null"));

		public static void Log(object message) => Write("", message);
		public static void LogWarning(object message) => Write("Warning: ", message);
		public static void LogError(object message) => Write("Error: ", message);
		public static void LogException(Exception exception) => Write("Exception: ", exception);
	}

	public static class Application
	{
		/// <summary>
		/// This only reports the URL to the host. Unity opens it in the browser or in the app that
		/// handles it.
		/// </summary>
		public static void OpenURL(string url) => EngineHost.Output("OpenURL: " + url);
		public static void Quit() => EngineHost.QuitRequested = true;
	}

	// A phone held upright.
	public static class Screen
	{
		/// <summary>
		/// These sizes are fixed, where Unity reports the real screen.
		/// </summary>
		public static int width => 1080;
		public static int height => 1920;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

		internal static string Key(string path) => path.Replace('\\', '/');

		public static Object Load(string path) => registered.TryGetValue(Key(path), out var o) && o != null ? o : null;
	}

	// Loaded from the file on first use and written on Save; without PLAYERPREFS_FILE they live in memory.
	public static class PlayerPrefs
	{
		sealed class Store
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;
		static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");

		static Store Prefs
		{
			get
			{
				if (store == null)
					store = !string.IsNullOrEmpty(FilePath) && File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
				return store;
			}
		}

		internal static void Forget() => store = null;

		public static int GetInt(string key, int defaultValue = 0) => Prefs.Ints.TryGetValue(key, out var v) ? v : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Prefs.Strings.TryGetValue(key, out var v) ? v : defaultValue;

		public static void SetInt(string key, int value)
		{
			Prefs.Strings.Remove(key);
			Prefs.Ints[key] = value;
		}

		public static void SetString(string key, string value)
		{
			Prefs.Ints.Remove(key);
			Prefs.Strings[key] = value ?? "";
		}

		public static void Save()
		{
			// Values reach the file only when Save is called. Unity also writes them when the
			// application quits.
			if (!string.IsNullOrEmpty(FilePath)) File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
		}
	}

	public sealed class AndroidJavaClass : IDisposable
	{
		readonly string className;

		public AndroidJavaClass(string className) { this.className = className; }

		/// <summary>
		/// This only logs a line, where Unity calls the static Java method.
		/// </summary>
		public void CallStatic(string methodName, params object[] args) => Debug.Log("AndroidJavaClass " + className + "." + methodName + ": no Java VM here");
		public void Dispose() { }
	}

	public class UnityException : Exception { }

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The load happens at the end of the current frame.
		public static void LoadScene(string sceneName) => EngineHost.pendingScene = sceneName;
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform { }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform : ISocialPlatform { }
}
