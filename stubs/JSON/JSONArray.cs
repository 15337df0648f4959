// Stand-in for the Boomlagoon.JSON plug-in: JSONArray, a JSON array.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

namespace Boomlagoon.JSON
{
	public class JSONArray : IEnumerable<JSONValue>
	{
		readonly List<JSONValue> values = new List<JSONValue>();

		// null when the text is no JSON array
		public static JSONArray Parse(string text)
		{
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(text))
					return doc.RootElement.ValueKind == JsonValueKind.Array ? From(doc.RootElement) : null;
			}
			catch (Exception e) when (e is JsonException || e is ArgumentNullException)
			{
				return null;
			}
		}

		internal static JSONArray From(JsonElement e)
		{
			JSONArray array = new JSONArray();
			foreach (JsonElement item in e.EnumerateArray())
				array.Add(JSONValue.From(item));
			return array;
		}

		public int Length { get { return values.Count; } }

		public JSONValue this[int index] { get { return values[index]; } }

		public void Add(JSONValue value) { values.Add(value); }

		public IEnumerator<JSONValue> GetEnumerator() { return values.GetEnumerator(); }

		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

		// the array as JSON text
		public override string ToString() { return "[" + string.Join(",", values) + "]"; }
	}
}
