using Boomlagoon.JSON;

namespace Seed
{
    class SeedJsonTool
    {
        /// <summary>
        /// The object a JSON text holds; null for empty or malformed text.
        /// </summary>
        public static JSONObject ReaderJsonData(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            return JSONObject.Parse(text);
        }

        /// <summary>
        /// The array under key in a JSON text; null when the text or the key is missing.
        /// </summary>
        public static JSONArray ReadJsonList(string text, string key)
        {
            JSONObject obj = ReaderJsonData(text);
            if (obj == null || !obj.ContainsKey(key))
            {
                return null;
            }
            return obj.GetArray(key);
        }
    }
}
