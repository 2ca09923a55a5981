// Stand-in for the engine's static services (not the engine): time, input that the host feeds,
// logging, saved data kept while the program runs, quality and screen settings (a fixed list of
// display modes stands in for the display), scene loading and quitting.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time => (float)EngineHost.time;
		/// <summary>The frame time, or the fixed step inside FixedUpdate.</summary>
		public static float deltaTime => EngineHost.deltaTime;
	}

	public enum KeyCode { UpArrow = 273, DownArrow, RightArrow, LeftArrow }

	public static class Input
	{
		/// <summary>Set by the host.</summary>
		public static Vector3 mousePosition { get; set; }
		public static bool anyKey => EngineHost.held.Count > 0 || EngineHost.MouseHeld;
		public static bool GetKey(KeyCode key) => EngineHost.held.Contains(key);
		public static bool GetKeyUp(KeyCode key) => EngineHost.released.Contains(key);
	}

	public static class Debug
	{
		public static void LogError(object message) => Console.Error.WriteLine(message);
		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which draws the ray as a line in the Scene
		/// view and the Game view gizmos.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class LayerMask
	{
		/// <summary>The engine's built-in layers and the game's own "Player" layer.</summary>
		public static int NameToLayer(string layerName) => layerName switch
		{
			"Default" => 0,
			"TransparentFX" => 1,
			"Ignore Raycast" => 2,
			"Water" => 4,
			"UI" => 5,
			"Player" => 8,
			_ => -1,
		};
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

		internal static void Reset() => saved.Clear();
		public static int GetInt(string key, int defaultValue) => saved.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => saved[key] = value;
		public static string GetString(string key) => saved.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetString(string key, string value) => saved[key] = value;
	}

	public static class QualitySettings
	{
		static readonly string[] levels = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
		static int level;
		public static int antiAliasing;
		public static int vSyncCount;

		static QualitySettings() => Reset();

		internal static void Reset()
		{
			level = 3;
			antiAliasing = 2;
			vSyncCount = 1;
		}

		public static int GetQualityLevel() => level;
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = Math.Clamp(index, 0, levels.Length - 1);
	}

	public struct Resolution
	{
		public int width, height, refreshRate;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static readonly Resolution[] resolutions =
		{
			new Resolution { width = 1280, height = 720, refreshRate = 60 },
			new Resolution { width = 1920, height = 1080, refreshRate = 60 },
			new Resolution { width = 2560, height = 1440, refreshRate = 60 },
		};
		public static int width, height, sleepTimeout;

		static Screen() => Reset();

		internal static void Reset()
		{
			width = 1280;
			height = 720;
			sleepTimeout = 0;
		}

		/// <summary>
		/// Only the width and height are stored here. The fullscreen flag and the refresh rate are
		/// ignored, unlike Unity, which also applies the fullscreen mode.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name) => EngineHost.LoadScene(name);
		public static void Quit() => EngineHost.Quitted = true;
	}

	public class AsyncOperation
	{
		public float progress;
		public bool allowSceneActivation = true;
		internal string sceneName;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The switch happens at the end of the frame.</summary>
		public static void LoadScene(string sceneName) => EngineHost.LoadScene(sceneName);

		public static AsyncOperation LoadSceneAsync(string sceneName) =>
			EngineHost.loading = new AsyncOperation { sceneName = sceneName };
	}
}
