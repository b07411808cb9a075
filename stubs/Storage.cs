// Stand-in for the Unity engine's storage and web access: PlayerPrefs (kept in a file beside the
// running program, so values last from run to run, as on a device), Resources and TextAsset (read
// Resources/NAME.txt beside the running program) and WWW (a real HTTP GET through HttpClient,
// which follows HttpClient.DefaultProxy or HTTP_PROXY).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> values = File.Exists(file)
			? File.ReadAllLines(file).Select(line => line.Split('\t')).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out var v) ? int.Parse(v) : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out var v) ? v : defaultValue; }

		public static void SetInt(string key, int value)
		{
			values[key] = value.ToString();
			Save();
		}

		public static void DeleteAll()
		{
			values.Clear();
			Save();
		}

		static void Save() { File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value)); }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			return new TextAsset { text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt")) } as T;
		}
	}

	/// <summary>The GET is made when the object is made; a coroutine that yields it resumes next frame.</summary>
	public class WWW
	{
		public string error;

		public WWW(string url)
		{
			try
			{
				using (var client = new HttpClient()) client.GetAsync(url).GetAwaiter().GetResult().EnsureSuccessStatusCode();
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}
}
