// Stand-in for the Boomlagoon.JSON plug-in: JSONValue, one JSON value of any type.
using System.Globalization;
using System.Text.Json;

namespace Boomlagoon.JSON
{
	public class JSONValue
	{
		public JSONValueType Type { get; private set; }
		// Str is null unless the value is a string, as callers test before falling back to Number
		public string Str { get; set; }
		public double Number { get; set; }
		public bool Boolean { get; set; }
		public JSONObject Obj { get; set; }
		public JSONArray Array { get; set; }

		public JSONValue(JSONValueType type) { Type = type; }
		public JSONValue(string str) : this(JSONValueType.String) { Str = str; }
		public JSONValue(double number) : this(JSONValueType.Number) { Number = number; }
		public JSONValue(bool boolean) : this(JSONValueType.Boolean) { Boolean = boolean; }
		public JSONValue(JSONObject obj) : this(JSONValueType.Object) { Obj = obj; }
		public JSONValue(JSONArray array) : this(JSONValueType.Array) { Array = array; }

		internal static JSONValue From(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.String: return new JSONValue(e.GetString());
				case JsonValueKind.Number: return new JSONValue(e.GetDouble());
				case JsonValueKind.True: return new JSONValue(true);
				case JsonValueKind.False: return new JSONValue(false);
				case JsonValueKind.Object: return new JSONValue(JSONObject.From(e));
				case JsonValueKind.Array: return new JSONValue(JSONArray.From(e));
				default: return new JSONValue(JSONValueType.Null);
			}
		}

		// the value as JSON text
		public override string ToString()
		{
			switch (Type)
			{
				case JSONValueType.String: return JsonSerializer.Serialize(Str);
				case JSONValueType.Number: return Number.ToString("R", CultureInfo.InvariantCulture);
				case JSONValueType.Boolean: return Boolean ? "true" : "false";
				case JSONValueType.Object: return Obj.ToString();
				case JSONValueType.Array: return Array.ToString();
				default: return "null";
			}
		}
	}
}
