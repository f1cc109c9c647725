// Stand-in for Unity's engine services: Debug, PlayerPrefs, settings, device info, Android bridge, WWW, Resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object m) { Console.WriteLine(m); }
		public static void LogError(object m) { Console.WriteLine("error: " + m); }
	}

	// Kept in prefs.txt in the data folder, one "key<TAB>type<TAB>value" a line; written on every change.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> data;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		public static void Forget() { data = null; }

		static Dictionary<string, object> Data
		{
			get
			{
				if (data != null) return data;
				data = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] p = line.Split('\t');
						if (p.Length < 3) continue;
						string k = Uri.UnescapeDataString(p[0]), v = Uri.UnescapeDataString(p[2]);
						data[k] = p[1] == "i" ? (object)int.Parse(v) : p[1] == "f" ? (object)float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : v;
					}
				return data;
			}
		}

		static T Get<T>(string key, T def) { object v; return Data.TryGetValue(key, out v) && v is T ? (T)v : def; }
		static void Set(string key, object v) { Data[key] = v; Save(); }

		public static int GetInt(string key, int def = 0) { return Get(key, def); }
		public static float GetFloat(string key, float def = 0) { return Get(key, def); }
		public static string GetString(string key, string def = "") { return Get(key, def); }
		public static void SetInt(string key, int v) { Set(key, v); }
		public static void SetFloat(string key, float v) { Set(key, v); }
		public static void SetString(string key, string v) { Set(key, v); }
		public static void DeleteAll() { Data.Clear(); Save(); }

		public static void Save()
		{
			var lines = new List<string>();
			foreach (var kv in Data)
			{
				string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString();
				lines.Add(Uri.EscapeDataString(kv.Key) + "\t" + t + "\t" + Uri.EscapeDataString(v));
			}
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
			File.WriteAllLines(FilePath, lines);
		}
	}

	public static class QualitySettings
	{
		static int level = 2;
		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { level = index; }
		public static int GetQualityLevel() { return level; }
	}

	public static class RenderSettings { public static Color ambientLight = Color.gray; }

	public static class SystemInfo
	{
		public static int systemMemorySize { get { return 4096; } }
		public static string deviceUniqueIdentifier { get { return "stand-in-device"; } }
	}

	public static class Handheld { public static void ClearShaderCache() { } }

	/// <summary>
	/// Width and height are fixed at 1000, unlike Unity, which reports the real screen or window
	/// size.
	/// </summary>
	public static class Screen { public static int width { get { return 1000; } } public static int height { get { return 1000; } } }

	// Answers only the chain currentActivity.getFilesDir().getCanonicalPath() with the data folder.
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public T Call<T>(string method, params object[] args)
		{
			object r = method == "getCanonicalPath" ? (object)Application.persistentDataPath.TrimEnd('/', '\\') : new AndroidJavaObject(method);
			return (T)r;
		}
		public T GetStatic<T>(string field) { return (T)(object)new AndroidJavaObject(field); }
	}
	public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }

	// file:// urls read the file; anything else fails as offline.
	public class WWW
	{
		public string url, error;
		public byte[] bytes;
		public WWW(string url)
		{
			this.url = url;
			try { if (url.StartsWith("file://")) bytes = File.ReadAllBytes(new Uri(url).LocalPath); else error = "offline"; }
			catch (Exception e) { error = e.Message; }
			if (bytes == null) bytes = new byte[0];
		}
		public Texture2D texture { get { return Texture2D.FromBytes(bytes); } }
		public void Dispose() { bytes = new byte[0]; }
	}

	// Blank placeholder assets for files found under Resources/ (cwd, start/ or the program's folder).
	public static class Resources
	{
		public static Object Load(string path) { return Load(path, null); }
		public static Object Load(string path, Type type)
		{
			string file = Find(path);
			if (file == null) return null;
			if (type == null || type == typeof(Object))
			{
				string ext = Path.GetExtension(file).ToLowerInvariant();
				type = ext == ".png" || ext == ".jpg" ? typeof(Texture2D) : typeof(GameObject);
			}
			string name = Path.GetFileName(path);
			if (type == typeof(GameObject)) { var go = new GameObject(name); Host.MakePrefab(go); return go; }
			if (type == typeof(Texture) || type == typeof(Texture2D)) return new Texture2D(2, 2) { name = name };
			return null;
		}
		static string Find(string path)
		{
			foreach (string root in new[] { "Resources", Path.Combine("start", "Resources"), Path.Combine(AppContext.BaseDirectory, "Resources") })
			{
				string dir = Path.GetDirectoryName(Path.Combine(root, path));
				if (!Directory.Exists(dir)) continue;
				foreach (string f in Directory.GetFiles(dir, Path.GetFileName(path) + ".*")) return f;
			}
			return null;
		}
		/// <summary>
		/// The empty body frees nothing and returns no AsyncOperation, unlike Unity's.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}
}
