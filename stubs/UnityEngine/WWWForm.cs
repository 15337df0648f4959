// Stand-in for the Unity engine (UnityEngine): WWWForm, the fields of a POST: url-encoded, or multipart when
// it holds a file.
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		readonly List<KeyValuePair<string, ByteArrayContent>> files = new List<KeyValuePair<string, ByteArrayContent>>();
		readonly List<string> fileNames = new List<string>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }

		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
		{
			ByteArrayContent file = new ByteArrayContent(contents);
			// A missing MIME type always becomes application/octet-stream and a missing file name
			// always file.dat, while Unity names the file after the field and gives PNG data .png
			// and image/png.
			file.Headers.ContentType = new MediaTypeHeaderValue(mimeType ?? "application/octet-stream");
			files.Add(new KeyValuePair<string, ByteArrayContent>(fieldName, file));
			fileNames.Add(fileName ?? "file.dat");
		}

		internal HttpContent Content()
		{
			if (files.Count == 0)
				return new FormUrlEncodedContent(fields);
			MultipartFormDataContent multipart = new MultipartFormDataContent();
			foreach (KeyValuePair<string, string> f in fields)
				multipart.Add(new StringContent(f.Value ?? ""), f.Key);
			for (int i = 0; i < files.Count; i++)
				multipart.Add(files[i].Value, files[i].Key, fileNames[i]);
			return multipart;
		}
	}
}
