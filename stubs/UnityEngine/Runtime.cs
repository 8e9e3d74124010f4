// Stand-in for the Unity engine: time, screen, input, application and saved preferences. The host
// (Engine) sets what a player or device would.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time => (float)Engine.clock;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public enum KeyCode
	{
		Escape, UpArrow, B, C, V, X
	}

	public static class Input
	{
		public static Vector3 acceleration => Engine.acceleration;

		public static bool GetKey(KeyCode key) => Engine.held.Contains(key);

		/// <summary>True only in the frame after the key's release.</summary>
		public static bool GetKeyUp(KeyCode key) => Engine.released.Contains(key);

		public static float GetAxis(string axisName) => Engine.axis;
	}

	public enum RuntimePlatform
	{
		WindowsPlayer, Android
	}

	public static class Application
	{
		public static RuntimePlatform platform;
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.nextLevel = name;

		public static void LoadLevel(int index) => LoadLevel(Engine.buildOrder[index]);

		public static void Quit() => Engine.quit = true;

		public static void OpenURL(string url) => Engine.url = url;
	}

	/// <summary>Kept in memory, with Unity's defaults for a missing key.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

		static T Get<T>(string key, T fallback) => saved.TryGetValue(key, out object value) && value is T found ? found : fallback;

		public static int GetInt(string key) => Get(key, 0);
		public static float GetFloat(string key) => Get(key, 0f);
		public static string GetString(string key) => Get(key, "");
		public static void SetInt(string key, int value) => saved[key] = value;
		public static void SetFloat(string key, float value) => saved[key] = value;
		public static void SetString(string key, string value) => saved[key] = value;
		public static bool HasKey(string key) => saved.ContainsKey(key);
		public static void DeleteAll() => saved.Clear();
	}
}
