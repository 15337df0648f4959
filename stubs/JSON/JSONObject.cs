// Stand-in for the Boomlagoon.JSON plug-in: JSONObject, a JSON object whose keys keep their order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace Boomlagoon.JSON
{
	public class JSONObject : IEnumerable<KeyValuePair<string, JSONValue>>
	{
		readonly Dictionary<string, JSONValue> values = new Dictionary<string, JSONValue>();

		// null when the text is no JSON object
		public static JSONObject Parse(string text)
		{
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(text))
					return doc.RootElement.ValueKind == JsonValueKind.Object ? From(doc.RootElement) : null;
			}
			catch (Exception e) when (e is JsonException || e is ArgumentNullException)
			{
				return null;
			}
		}

		internal static JSONObject From(JsonElement e)
		{
			JSONObject obj = new JSONObject();
			foreach (JsonProperty p in e.EnumerateObject())
				obj.Add(p.Name, JSONValue.From(p.Value));
			return obj;
		}

		// a key already there takes the new value
		public void Add(string key, JSONValue value) { values[key] = value; }

		public bool ContainsKey(string key) { return values.ContainsKey(key); }

		public JSONValue this[string key] { get { return GetValue(key); } }

		// null when the key is missing
		public JSONValue GetValue(string key)
		{
			JSONValue value;
			return values.TryGetValue(key, out value) ? value : null;
		}

		public string GetString(string key)
		{
			JSONValue value = GetValue(key);
			return value == null ? null : value.Str;
		}

		public double GetNumber(string key)
		{
			JSONValue value = GetValue(key);
			return value == null ? 0 : value.Number;
		}

		// a number also where the JSON holds it as a string
		public double GetNumberOrStr(string key)
		{
			JSONValue value = GetValue(key);
			if (value != null && value.Type == JSONValueType.String)
				return double.Parse(value.Str, CultureInfo.InvariantCulture);
			return GetNumber(key);
		}

		public bool GetBoolean(string key)
		{
			JSONValue value = GetValue(key);
			return value != null && value.Boolean;
		}

		public JSONObject GetObject(string key)
		{
			JSONValue value = GetValue(key);
			return value == null ? null : value.Obj;
		}

		public JSONArray GetArray(string key)
		{
			JSONValue value = GetValue(key);
			return value == null ? null : value.Array;
		}

		public IEnumerator<KeyValuePair<string, JSONValue>> GetEnumerator() { return values.GetEnumerator(); }

		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

		// the object as JSON text
		public override string ToString()
		{
			return "{" + string.Join(",", values.Select(p => JsonSerializer.Serialize(p.Key) + ":" + p.Value)) + "}";
		}
	}
}
