// Stand-in for the Unity engine's asset loading (Resources, Application, TextAsset, AudioClip):
// assets are read from the Resources folder next to the built program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static string dataPath
		{
			get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); }
		}

		/// <summary>
		/// Set by the host: the engine's index of the scene that is loaded.
		/// </summary>
		public static int loadedLevel { get; set; }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// Seconds of sound, from the WAV header.
		/// </summary>
		public float length { get; internal set; }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		/// <summary>
		/// dataPath/Resources/path.xml or .txt as a TextAsset, .wav as an AudioClip; null when absent.
		/// A path loaded before gives the same object until it is unloaded.
		/// </summary>
		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out Object asset))
			{
				return asset;
			}
			string file = Path.Combine(Application.dataPath, "Resources", path);
			string name = Path.GetFileName(path);
			string text = new[] { ".xml", ".txt" }.Select(e => file + e).FirstOrDefault(File.Exists);
			if (File.Exists(file + ".wav"))
			{
				asset = new AudioClip { name = name, length = WavSeconds(File.ReadAllBytes(file + ".wav")) };
			}
			else if (text != null)
			{
				asset = new TextAsset { name = name, text = File.ReadAllText(text) };
			}
			if (asset != null)
			{
				loaded[path] = asset;
			}
			return asset;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			foreach (string path in loaded.Where(p => p.Value == assetToUnload).Select(p => p.Key).ToList())
			{
				loaded.Remove(path);
			}
		}

		/// <summary>
		/// Assets here are plain managed objects that the runtime frees once nothing holds them.
		/// </summary>
		public static void UnloadUnusedAssets()
		{
		}

		/// <summary>
		/// The data chunk's size over the byte rate of the fmt chunk.
		/// </summary>
		static float WavSeconds(byte[] wav)
		{
			int byteRate = 0;
			for (int at = 12; at + 8 <= wav.Length; at += 8 + BitConverter.ToInt32(wav, at + 4))
			{
				string chunk = System.Text.Encoding.ASCII.GetString(wav, at, 4);
				if (chunk == "fmt ")
				{
					byteRate = BitConverter.ToInt32(wav, at + 16);
				}
				else if (chunk == "data")
				{
					return (float)BitConverter.ToInt32(wav, at + 4) / byteRate;
				}
			}
			return 0f;
		}
	}
}
