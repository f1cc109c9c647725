// Stand-in for the PlayerPrefsX script: an int array kept in PlayerPrefs as comma-separated ints.
using UnityEngine;

public class PlayerPrefsX
{
	public static int[] GetIntArray(string key)
	{
		string s = PlayerPrefs.GetString(key, "");
		return s.Length == 0 ? new int[0] : System.Array.ConvertAll(s.Split(','), int.Parse);
	}
}
