/*
 * Uses the same dictionary-and-file scheme as ASS, but on a second save named temp.dat. Unlike
 * ASS, its paths get no directory prefix, and SetData overwrites the file with no score
 * comparison. There are no cloud, transform or list methods. Setters write both the dictionary and
 * the file, while getters read only the dictionary, which LoadAll fills from the file in Awake and
 * after SetData.
 */
using UnityEngine;
using System.Collections.Generic;

public class ASS2 : dalreno.Singleton<ASS2>
{
	/// <summary>
	/// Getters read only this; it is replaced whenever LoadAll finds the file.
	/// </summary>
	private Dictionary<string, object> dic; //don't destroy
	private ES2Writer writer;
	private static string save = "temp.dat?tag=";
	private static string file = "temp.dat";
	void Awake () 
	{
		DontDestroyOnLoad(this);
		dic = new Dictionary<string, object>();
		LoadAll();
	}
	
	/// <summary>
	/// Replaces the whole file with the given bytes and no comparison, then refreshes the
	/// dictionary.
	/// </summary>
	public void SetData(byte[] data)
	{
		ES2.SaveRaw(data, file);
        LoadAll();
    }

	public void LoadAll()
	{
		if (ES2.Exists(file))
        {
			dic = ES2.LoadAll(file).loadedData;
		}
	}
	
	public void SetString(string tag, string value)
	{
		dic[tag] = value;
		ES2.Save<string>(value, save + tag);
	}

	public void SetInt(string tag, int value)
	{
		dic[tag] = value;
		ES2.Save<int>(value, save + tag);
	}

	public void SetFloat(string tag, float value)
	{
		dic[tag] = value;
		ES2.Save<float>(value, save + tag);
	}

	public void SetIntArray(string tag, int[] value)
	{
		dic[tag] = System.Array.ConvertAll<int, object>(value, delegate(int item) {
			return item;
		});
		ES2.Save<int>(value,save + tag);
	}

	public string GetString(string tag, string dValue)
	{
		if (dic.ContainsKey(tag)) 
		{
			return (string)dic[tag];
		}
		return dValue;
	}
	
	public int GetInt (string tag, int dValue= 0)
	{
		if (dic.ContainsKey(tag)) 
		{
			return (int) dic[tag];
		}
		return dValue;
	}
	
	public float GetFloat(string tag, float dValue = 0.0f)
	{
		if (dic.ContainsKey(tag)) 
		{
			return (float) dic[tag];
		}
		return dValue;
	}

	public int[] GetIntArray(string tag, int[] dValue)
	{
		// A missing tag or a non-object[] value falls back to dValue.
		if (dic.ContainsKey(tag) && dic[tag].GetType() == typeof(object[]))
		{
			var itemArray = (object[])dic[tag];
			return System.Array.ConvertAll<object,int>(itemArray, delegate(object item)
			{
				return (int) item;
			});
		}
		return dValue;
	}
	
	public int[] GetIntArray(string tag)
	{
		if (dic.ContainsKey(tag) && dic[tag].GetType() == typeof(object[]))
		{
			var itemArray = (object[])dic[tag];
			return System.Array.ConvertAll<object,int>(itemArray, delegate(object item)
			{
				return (int) item;
			});
		}
		return new int[0];
	}
	
	/// <summary>
	/// A missing tag yields length copies of value; for example, value 1 with length 3 gives
	/// {1,1,1}.
	/// </summary>
	public int[] GetIntArray(string tag, int value, int length)
	{
		if (dic.ContainsKey(tag) && dic[tag].GetType() == typeof(object[]))
		{
			var itemArray = (object[])dic[tag];
			return System.Array.ConvertAll<object,int>(itemArray, delegate(object item)
			{
				return (int) item;
			});
		}
		int[] itemArray2 = new int[length];
		for(int i = 0; i < length; i++)
		{
			itemArray2[i] = value;
		}
		return itemArray2;
	}
	
	public int getScore(string loc)
	{
		int[] shopGD = GetIntArray(loc + "GD");
		// Returns index 2 of the location's GD array, or 1 when no array is stored.
		if(shopGD.GetLength(0) > 0) return shopGD[2]; //skim skim
		return 1;
	}
}
