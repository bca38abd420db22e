// Stand-in for the Unity engine's PlayerPrefs and Application: the save is one JSON file under
// Application.persistentDataPath, read on first use and written by Save.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		private static Store store;
		private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		private static Store Data
		{
			get
			{
				if (store == null)
					store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
				return store;
			}
		}

		/// <summary>Drops what is held in memory, so the next use reads the file again.</summary>
		internal static void Forget() { store = null; }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Data.ints.TryGetValue(key, out var v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Data.strings.Remove(key); Data.ints[key] = value; }
		public static string GetString(string key) { return GetString(key, string.Empty); }
		public static string GetString(string key, string defaultValue) { return Data.strings.TryGetValue(key, out var v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Data.ints.Remove(key); Data.strings[key] = value; }
		public static bool HasKey(string key) { return Data.ints.ContainsKey(key) || Data.strings.ContainsKey(key); }
		public static void DeleteAll() { store = new Store(); }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
		}
	}

	public static class Application
	{
		private static string dataPath = Path.Combine(Directory.GetCurrentDirectory(), "save");

		/// <summary>Setting it (tests point it at a temporary folder) makes PlayerPrefs read from there.</summary>
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			set { dataPath = value; PlayerPrefs.Forget(); }
		}

		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

		public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }

		/// <summary>The scene is unloaded and built again once the current frame or tap is done.</summary>
		public static void LoadLevel(int index) { Engine.RequestReload(); }
	}

	public class WWW
	{
		public readonly byte[] bytes;
		public readonly string error;

		public WWW(string url)
		{
			if (File.Exists(url)) { bytes = File.ReadAllBytes(url); }
			else { bytes = new byte[0]; error = "File not found: " + url; }
		}
	}
}
