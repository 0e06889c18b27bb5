// Stand-in for the Unity engine's PlayerPrefs: strings kept in a file in the program's folder, so
// that a restart keeps them.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string file
		{
			get { return Path.Combine(Application.dataPath, "PlayerPrefs.txt"); }
		}

		static Dictionary<string, string> all
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static string GetString(string key, string defaultValue)
		{
			return all.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			all[key] = value;
			File.WriteAllLines(file, all.Select(p => p.Key + "\t" + p.Value));
		}

		public static void DeleteAll()
		{
			all.Clear();
			File.Delete(file);
		}
	}
}
