// Stand-in for the Unity engine's PlayerPrefs: values in memory and, where the host names a file,
// in that file, so that they last between runs.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		// The host's part: the file, one key and value a line; what it holds is read at once.
		public static string filePath
		{
			get => file;
			set
			{
				file = value;
				values.Clear();
				if (File.Exists(file))
					foreach (string[] pair in File.ReadAllLines(file).Select(line => line.Split('\t', 2)))
						values[pair[0]] = pair[1];
			}
		}

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value.ToString();
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out string value) ? value : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();

		public static void Save()
		{
			if (file == null)
				return;
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
		}
	}
}
