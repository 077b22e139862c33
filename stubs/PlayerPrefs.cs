// Stand-in for Unity's PlayerPrefs: saved ints and strings, kept in a JSON file that the host names.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		/// <summary>
		/// A missing key, or one saved with the other type, reads as 0 or "".
		/// </summary>
		public static int GetInt(string key)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : 0;
		}
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key)
		{
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : "";
		}
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }

		/// <summary>
		/// Host side: reads the saved values from the file, or starts empty when there is none.
		/// </summary>
		public static void Load(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
			{
				foreach (KeyValuePair<string, JsonElement> e in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)))
				{
					values[e.Key] = e.Value.ValueKind == JsonValueKind.Number ? (object)e.Value.GetInt32() : e.Value.GetString();
				}
			}
		}

		public static void Save()
		{
			if (file != null)
			{
				File.WriteAllText(file, JsonSerializer.Serialize(values));
			}
		}
	}
}
