/*
 * Keeps saved game values in an Easy Save 2 file under the Android app's files directory, and
 * mirrors them in an in-memory dictionary. Awake finds the directory, prefixes the static paths
 * and loads the file into the dictionary. Setters write both the dictionary and the file tag,
 * while the scalar and array getters read only the dictionary. The cloud methods pass the whole
 * file around as raw bytes. They choose between copies by comparing each copy's stored score tag,
 * using short-lived temp files to read tags out of byte blobs. LoadShop swaps another save in, and
 * LoadAll later restores the backup that LoadShop leaves.
 */
using UnityEngine;
using System.Collections.Generic;

public class ASS : dalreno.Singleton<ASS>
{
	/// <summary>
	/// The scalar and int-array getters read only this, so a tag written to the file by other means
	/// shows up only after LoadAll.
	/// </summary>
	private Dictionary<string, object> dic; //don't destroy
	private ES2Writer writer;
	/// <summary>
	/// The ?tag= suffix addresses one tag inside the save file. Both paths stay relative until
	/// Awake prefixes internalPath, so no other member should run before Awake.
	/// </summary>
	private static string save = "weedShop.dat?tag=";
	private static string file = "weedShop.dat";
	public string internalPath = string.Empty;
	
	void Awake () 
	{
		internalPath = GetInternal();
		save = internalPath + save;
		file = internalPath + file;
		DontDestroyOnLoad(this);
		dic = new Dictionary<string, object>();
		LoadAll();
	}
	
	//-----------------------------------
	//CLOUD DATA
	//-----------------------------------
	
	public byte[] GetData()
	{
		// Refreshes the score tag from the current location before reading the bytes, so the
		// uploaded copy carries the score that SetData and Conflict compare on another device.
		int score = getScore(GameSpecific.location);
		//save attribs
		SetInt("score", score);
		return ES2.LoadRaw(file);
	}
	
	/// <summary>
	/// Writing the blob to a temp file lets ES2 read its score tag. The local file is replaced only
	/// when the cloud score is strictly higher than the local one, with 1 assumed when local has
	/// none: cloud 5 against local 5 keeps local, while cloud 6 replaces it. A blob without a score
	/// tag is ignored.
	/// </summary>
	public void SetData(byte[] data)
	{
		//get cloud data
		ES2.SaveRaw(data, internalPath + "temp.dat");
			//set only if its better or newer
			if(ES2.Exists(internalPath + "temp.dat?tag=score"))
			{
				int cloudScore = ES2.Load<int>(internalPath + "temp.dat?tag=score");
				Debug.Log("Cloud" + cloudScore + ":" + GetInt("score",1));
				if(cloudScore > GetInt("score",1))
				{
					ES2.SaveRaw(data, file);
				}
			}
			else
			{
				Debug.Log("No Cloud Data");
			}
		// The temp copy is removed on both branches, and LoadAll then refreshes the dictionary
		// from whichever file won.
		ES2.Delete(internalPath + "temp.dat");
        LoadAll();
    }
	
	/// <summary>
	/// SetInt after the delete writes the deleted flag into a new save, so LoadAll reloads from
	/// that file instead of keeping the old dictionary.
	/// </summary>
	public void DeleteData()
	{
		ES2.Delete(file);
		SetInt("deleted", 1);
        LoadAll();
	}
	
	/// <summary>
	/// Returns whichever blob has the higher score tag, and ties go to local: 120 against 120
	/// returns local. Both blobs must contain a score tag, because these loads are not guarded by
	/// Exists.
	/// </summary>
	public byte[] Conflict(byte[] local, byte[] server)
	{
		//get cloud data
		ES2.SaveRaw(local, internalPath + "lc.dat");
		ES2.SaveRaw(server, internalPath + "sr.dat");
		int lcScore = ES2.Load<int>(internalPath + "lc.dat?tag=score");
		int srScore = ES2.Load<int>(internalPath + "sr.dat?tag=score");
		ES2.Delete(internalPath + "lc.dat");
		ES2.Delete(internalPath + "sr.dat");
		if(lcScore >= srScore)
		{
			return local;
		}
		return server;
	}
	
	//-----------------------------------
	//MANAGING LOCAL DATA
	//-----------------------------------

	public void LoadAll()
	{
		// myshop.dat is the player's own save, backed up by LoadShop. Finding it means another
		// save is loaded, so it is copied back over the main file and removed before reading.
		if(ES2.Exists(internalPath + "myshop.dat"))
		{
			ES2.SaveRaw(ES2.LoadRaw(internalPath + "myshop.dat"), file);
			ES2.Delete(internalPath + "myshop.dat");
		}
		if (ES2.Exists(file))
        {
			// Replaces the dictionary wholesale; when no file exists, the current dictionary is
			// kept.
			dic = ES2.LoadAll(file).loadedData;
		}
	}

	/// <summary>
	/// Backs up the current save to myshop.dat and writes the given bytes as the main file, but
	/// only when a main file already exists; otherwise the call changes nothing. The next LoadAll
	/// puts the backup back.
	/// </summary>
	public void LoadShop(byte[] data)
	{
        if (ES2.Exists(file))
        {
            ES2.SaveRaw(ES2.LoadRaw(file), internalPath + "myshop.dat");
            ES2.SaveRaw(data, file);
        }
        if (ES2.Exists(file))
        {
			dic = ES2.LoadAll(file).loadedData;
		}
	}
	
	//-----------------------------------
	//SET LOCAL DATA
	//-----------------------------------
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
	
	public void SetLong(string tag, long value)
	{
		dic[tag] = value;
		ES2.Save<long>(value, save + tag);
	}

	/// <summary>
	/// The dictionary holds the array as boxed object[], the form GetIntArray checks for, while the
	/// file gets the typed int array.
	/// </summary>
	public void SetIntArray(string tag, int[] value)
	{
		dic[tag] = System.Array.ConvertAll<int, object>(value, delegate(int item) {
			return item;
		});
		ES2.Save<int>(value,save + tag);
	}

	/// <summary>
	/// Transforms go only to the file, not the dictionary, and GetTransform reads them back from
	/// the file.
	/// </summary>
	public void SetTransform(string tag, Transform value)
	{
		ES2.Save<Transform>(value,save + tag);
	}
	
	public void DelTransform(string tag)
	{
		dic[tag] = null;
		ES2.Delete(save + tag);
	}
	//-----------------------------------
	//GET LOCAL DATA
	//-----------------------------------
	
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
			// This is an unboxing, so the stored object must be exactly an int; a tag stored as
			// another type throws InvalidCastException here.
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
	
	public long GetLong(string tag, long dValue = 0)
	{
		if (dic.ContainsKey(tag)) 
		{
			return (long)dic[tag];
		}
		return dValue;
	}

	public int[] GetIntArray(string tag, int[] dValue)
	{
		// A missing tag, or a stored value that is not object[], returns dValue unchanged.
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
	/// With no stored array, builds an array of length copies of value: a missing tag with value 0
	/// and length 5 gives {0,0,0,0,0}.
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
	
	public Transform GetTransform(string tag, Transform trans)
	{
		if(ES2.Exists(save + tag))
		{
			return ES2.Load<Transform>(save + tag);
		}
		return trans;
	}
	
	/// <summary>
	/// Reads the level from another save's bytes. The blob goes to ws.dat, and index 3 of the
	/// location's GD array is returned, or 1 when the tag is missing or the array has 3 or fewer
	/// entries. The temp file is deleted on every path.
	/// </summary>
	public int GetLevel(string loc, byte[] data)
	{
		//temp save
		ES2.SaveRaw(data, internalPath + "ws.dat");
		if(ES2.Exists(internalPath + "ws.dat?tag=" + loc + "GD"))
		{
			int[] temp = ES2.LoadArray<int>(internalPath + "ws.dat?tag=" + loc + "GD");
			ES2.Delete(internalPath + "ws.dat");
			if(temp.Length > 3) return temp[3];
			return 1;
		}
		ES2.Delete(internalPath + "ws.dat");
		return 1;
	}
	
	/// <summary>
	/// Robberies are stored as a tag in the main file but are not mirrored in the dictionary, so
	/// each call reads them from disk.
	/// </summary>
	public List<string> GetRobberies()
	{
		if(ES2.Exists(save + "robberies"))
		{
			return ES2.LoadList<string>(save + "robberies");
		}
		return new List<string>();
	}
	
	public void SetRobberies(List<string> robberyList)
	{
		ES2.Save<string>(robberyList, save + "robberies");
	}
	
	public List<string> GetHistory()
	{
		// History lives in its own file, so it is not part of the bytes GetData returns.
		if(ES2.Exists(internalPath + "history.dat"))
		{
			return ES2.LoadList<string>(internalPath + "history.dat");
		}
		return new List<string>();
	}
	
	public void SetHistory(List<string> historyList)
	{
		ES2.Save<string>(historyList, internalPath + "history.dat");
	}
	
	public int getScore(string loc)
	{
		int[] shopGD = GetIntArray(loc + "GD");
		// Index 2 of the location's GD array is used as the score, and 1 is returned when no array
		// is stored.
		if(shopGD.GetLength(0) > 0) return shopGD[2]; //skim skim
		return 1;
	}
	
	public string GetInternal()
	{
		// Asks Android's current activity for getFilesDir and its canonical path, then appends a
		// slash so file names can be concatenated straight onto it.
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic <AndroidJavaObject> ("currentActivity");
		return jo.Call<AndroidJavaObject> ("getFilesDir").Call<string> ("getCanonicalPath") +"/"; // yeah, complicated way to get string with a "/" at the end, but it works
	}
}
