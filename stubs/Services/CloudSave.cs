// Stand-in for the OS games service's cloud saved games: a local player that always signs in, saves kept as files in the data folder (cloud/NAME.sav).
using System.IO;
using UnityEngine;

public static class CloudSave
{
	public static bool SignIn()
	{
		return true;
	}

	static string PathOf(string name)
	{
		string dir = Path.Combine(Application.persistentDataPath, "cloud");
		Directory.CreateDirectory(dir);
		return Path.Combine(dir, name + ".sav");
	}

	// null when there is no saved game of that name
	public static byte[] Read(string name)
	{
		string p = PathOf(name);
		return File.Exists(p) ? File.ReadAllBytes(p) : null;
	}

	public static void Write(string name, byte[] data)
	{
		File.WriteAllBytes(PathOf(name), data);
	}

	public static void Delete(string name)
	{
		File.Delete(PathOf(name));
	}
}
