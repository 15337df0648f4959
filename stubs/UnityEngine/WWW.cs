// Stand-in for the Unity engine (UnityEngine): WWW, a download. file: URLs (and plain paths) are read at once;
// http(s) ones go through HttpClient in the background (a POST when a form is given) and are done when the
// answer is in. A failure or an HTTP error status sets `error`.
using System;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient http = new HttpClient();

		readonly string address;
		readonly string filePath;
		byte[] data = new byte[0];
		string failure;
		volatile bool done;
		AssetBundle bundle;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			address = url;
			if (url.StartsWith("file:"))
				filePath = url.Substring(url.StartsWith("file://") ? 7 : 5);
			else if (!url.Contains("://"))
				filePath = url;
			if (filePath != null)
			{
				try { data = File.ReadAllBytes(filePath); }
				catch (Exception e) { failure = "Couldn't open file " + filePath + ": " + e.Message; }
				done = true;
				return;
			}
			System.Threading.Tasks.Task.Run(async () =>
			{
				try
				{
					using (HttpResponseMessage response = form == null ? await http.GetAsync(url) : await http.PostAsync(url, form.Content()))
					{
						data = await response.Content.ReadAsByteArrayAsync();
						if (!response.IsSuccessStatusCode)
							failure = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
				catch (Exception e)
				{
					failure = e.Message;
				}
				done = true;
			});
		}

		public string url { get { return address; } }
		public bool isDone { get { return done; } }
		public float uploadProgress { get { return done ? 1f : 0f; } }
		public string error { get { return done ? failure : null; } }
		public byte[] bytes { get { return done ? data : new byte[0]; } }
		public string text { get { return done ? Encoding.UTF8.GetString(data).TrimStart('\uFEFF') : ""; } }

		// The bundle of a downloaded file (see AssetBundle: it stands for the file's folder).
		public AssetBundle assetBundle { get { return bundle ?? (bundle = AssetBundle.CreateFromFile(filePath)); } }
	}
}
