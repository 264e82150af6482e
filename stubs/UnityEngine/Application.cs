// Stand-in of the Unity engine: scenes, resources, saved keys and the other services the
// scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// Leaves only the objects kept by DontDestroyOnLoad; the host builds the new scene's own.
		public static void LoadLevel(string name)
		{
			Console.WriteLine("LoadLevel " + name);
			loadedLevelName = name;
			GameObject.all.RemoveAll(go => !go.kept);
		}

		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	public static class Resources
	{
		// The asset of that name in the Resources folder beside the game; only skins are shipped.
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			bool found = Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Any();
			return found ? new GUISkin { name = path } : null;
		}
	}

	// Saved keys, in memory, and in the file that the setting PLAYERPREFS names (key=value a line).
	public static class PlayerPrefs
	{
		static readonly string file = Environment.GetEnvironmentVariable("PLAYERPREFS");
		static readonly Dictionary<string, string> prefs = file != null && File.Exists(file)
			? File.ReadLines(file).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
			: new Dictionary<string, string>();

		public static bool HasKey(string key) => prefs.ContainsKey(key);

		public static int GetInt(string key) => prefs.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : 0;

		public static string GetString(string key) => prefs.TryGetValue(key, out string value) ? value : "";

		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
			Save();
		}

		public static void DeleteKey(string key)
		{
			prefs.Remove(key);
			Save();
		}

		public static void DeleteAll()
		{
			prefs.Clear();
			Save();
		}

		static void Save()
		{
			if (file != null)
				File.WriteAllLines(file, prefs.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Random
	{
		public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier => Environment.MachineName;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
