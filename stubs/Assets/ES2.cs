// Stand-in for the Easy Save 2 asset (ES2): typed values under tags in one file ("file?tag=name"), kept as JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Has no members in this stub, unlike Easy Save 2's ES2Writer, which writes tagged values to a
/// file and then saves them.
/// </summary>
public class ES2Writer {}

public class ES2Data
{
	public Dictionary<string, object> loadedData = new Dictionary<string, object>();
}

// A path with no tag holds the file's one value (under the empty tag).
// Each tag holds [type, value]: type is "Int32", "Single", "Int64", "Boolean", "String", "Transform",
// or an element type with "[]" (array) or "List:" (list) around it.
public static class ES2
{
	static string FileOf(string path, out string tag)
	{
		int i = path.IndexOf("?tag=");
		tag = i < 0 ? null : path.Substring(i + 5);
		if (i >= 0) path = path.Substring(0, i);
		return Path.Combine(Application.persistentDataPath, path);
	}

	static Dictionary<string, JsonElement[]> Read(string file)
	{
		return File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement[]>>(File.ReadAllBytes(file)) : new Dictionary<string, JsonElement[]>();
	}

	static void Write(string path, string type, object value)
	{
		string tag, file = FileOf(path, out tag);
		Dictionary<string, JsonElement[]> data = Read(file);
		data[tag ?? ""] = new[] { JsonSerializer.SerializeToElement(type), JsonSerializer.SerializeToElement(value) };
		Put(file, JsonSerializer.SerializeToUtf8Bytes(data));
	}

	static void Put(string file, byte[] bytes)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
		File.WriteAllBytes(file, bytes);
	}

	static JsonElement[] Entry(string path)
	{
		string tag, file = FileOf(path, out tag);
		return Read(file)[tag ?? ""];
	}

	static object Scalar(string type, JsonElement v)
	{
		switch (type)
		{
			case "Int32": return v.GetInt32();
			case "Single": return v.GetSingle();
			case "Int64": return v.GetInt64();
			case "Boolean": return v.GetBoolean();
			case "String": return v.GetString();
			default: return v.EnumerateArray().Select(x => x.GetSingle()).ToArray();
		}
	}

	static object[] Items(string type, JsonElement v)
	{
		string item = type.StartsWith("List:") ? type.Substring(5) : type.TrimEnd('[', ']');
		return v.EnumerateArray().Select(x => Scalar(item, x)).ToArray();
	}

	public static void Save<T>(T value, string path)
	{
		Transform t = value as Transform;
		if (t != null)
		{
			Vector3 p = t.position, s = t.localScale;
			Quaternion r = t.rotation;
			Write(path, "Transform", new[] { p.x, p.y, p.z, r.x, r.y, r.z, r.w, s.x, s.y, s.z });
		}
		else Write(path, typeof(T).Name, value);
	}

	public static void Save<T>(T[] value, string path) { Write(path, typeof(T).Name + "[]", value); }

	public static void Save<T>(List<T> value, string path) { Write(path, "List:" + typeof(T).Name, value); }

	// A Transform comes back as a new GameObject at the saved pose.
	public static T Load<T>(string path)
	{
		JsonElement[] e = Entry(path);
		object v = Scalar(e[0].GetString(), e[1]);
		if (typeof(T) == typeof(Transform))
		{
			float[] f = (float[])v;
			Transform t = new GameObject(path).transform;
			t.position = new Vector3(f[0], f[1], f[2]);
			t.rotation = new Quaternion(f[3], f[4], f[5], f[6]);
			t.localScale = new Vector3(f[7], f[8], f[9]);
			v = t;
		}
		return (T)v;
	}

	public static T[] LoadArray<T>(string path)
	{
		JsonElement[] e = Entry(path);
		return Items(e[0].GetString(), e[1]).Cast<T>().ToArray();
	}

	public static List<T> LoadList<T>(string path)
	{
		return LoadArray<T>(path).ToList();
	}

	// Arrays and lists come back as object[]; a Transform as its pose in a float[].
	public static ES2Data LoadAll(string path)
	{
		ES2Data d = new ES2Data();
		foreach (KeyValuePair<string, JsonElement[]> kv in Read(FileOf(path, out path)))
		{
			string type = kv.Value[0].GetString();
			d.loadedData[kv.Key] = type.EndsWith("]") || type.StartsWith("List:") ? Items(type, kv.Value[1]) : Scalar(type, kv.Value[1]);
		}
		return d;
	}

	public static bool Exists(string path)
	{
		string tag, file = FileOf(path, out tag);
		return File.Exists(file) && (tag == null || Read(file).ContainsKey(tag));
	}

	public static void Delete(string path)
	{
		string tag, file = FileOf(path, out tag);
		if (tag == null) { File.Delete(file); return; }
		Dictionary<string, JsonElement[]> data = Read(file);
		if (data.Remove(tag)) Put(file, JsonSerializer.SerializeToUtf8Bytes(data));
	}

	public static byte[] LoadRaw(string path) { return File.ReadAllBytes(FileOf(path, out path)); }

	public static void SaveRaw(byte[] bytes, string path) { Put(FileOf(path, out path), bytes); }
}
