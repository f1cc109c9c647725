// Stand-in for the Parse SDK: the game's server answers cloud functions from parse-cloud.json in the data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using UnityEngine;

namespace Parse
{
	// parse-cloud.json: { "function": { "parameter value" or "*": answer } }. A "redeem" answer (a promo
	// code) is given once and then removed from the file. With no entry the answer is empty (null).
	public static class ParseCloud
	{
		public static Task<T> CallFunctionAsync<T>(string name, IDictionary<string, object> parameters)
		{
			string file = Path.Combine(Application.persistentDataPath, "parse-cloud.json");
			JsonObject root = File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)) as JsonObject : null;
			JsonObject answers = root == null ? null : root[name] as JsonObject;
			JsonNode answer = null;
			if (answers != null)
			{
				List<string> keys = new List<string>();
				foreach (object v in parameters.Values) keys.Add(Convert.ToString(v));
				keys.Add("*");
				string key = keys.Find(answers.ContainsKey);
				if (key != null)
				{
					answer = answers[key];
					if (name == "redeem")
					{
						answers.Remove(key);
						File.WriteAllText(file, root.ToJsonString());
					}
				}
			}
			object result = null;
			if (typeof(T) == typeof(ParseObject)) result = answer == null ? null : new ParseObject(answer.AsObject());
			else if (typeof(T) == typeof(string)) result = answer == null ? "" : answer is JsonValue ? answer.GetValue<string>() : answer.ToJsonString();
			return Task.FromResult((T)result);
		}
	}

	public class ParseObject
	{
		readonly JsonObject data;

		public ParseObject(JsonObject data) { this.data = data; }

		// A ParseFile is given by its URL.
		public T Get<T>(string key)
		{
			JsonNode v = data[key];
			if (v == null) return default(T);
			if (typeof(T) == typeof(ParseFile)) return (T)(object)new ParseFile { Url = new Uri(v.GetValue<string>()) };
			return v.GetValue<T>();
		}

		public void Increment(string key)
		{
			data[key] = (data[key] == null ? 0 : data[key].GetValue<int>()) + 1;
		}

		public Task SaveAsync() { return Task.CompletedTask; }
	}

	public class ParseFile
	{
		public Uri Url;
	}

	public class ParseException : Exception
	{
		public int Code;
	}
}
