// Stand-in for the web services of the phone build (the CDN and the account server's platform login; not rebuilt),
// on the account web's port:
//   /appconfig?version=V  the upgrade config SplashFlow reads: the account server (this host and port), the resource
//                         address /res/, and, when the package's version V is older than codeversion.txt's, an app
//                         upgrade to that version (optional, -1) with its package at /app/seed.apk (the game's assembly)
//   /res/<chunk index>    the file index of a chunk of chunkconfig.txt ("name:MD5|size|packed size|version|zip" a line,
//                         as ChunkEntity reads it): chunk 1 (res_index.txt) holds the resource indexes, chunk 2
//                         (res_index2.txt, the sub-package the game offers from level 20) the models; a chunk's
//                         files also come in one zip, the index's last line
//   /res/<file or zip>    LZMA-packed as LzmaHelper unpacks it; a zip holds, for each file, its index line (4 fields)
//                         as a BinaryWriter string, then its bytes
//   /platformlogin?type=T&token=K  asks the sign-in service (SignIn) whose account K is; that account, as "T:account",
//                         logs in as /login does: {"id","token","error":0,"platform_status":0,"user_id"}; a token the
//                         service never gave: {"error":1,"platform_status":1}
//   /signin?account=A     the SDK's sign-in service itself: {"token"}; 403 without an account
// The files are the server's copies of 001_Seed/StreamingAssets (cdn/).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using SharpCompress.Compressors.LZMA;

static class PhoneWeb
{
	static readonly Dictionary<string, string[]> chunks = new Dictionary<string, string[]>
	{
		{ "res_index.txt", new string[] { "res_idx.pfb_idx", "bundler_dep.dep_idx", "asset_dep.asset_dep_idx" } },
		{ "res_index2.txt", new string[] { "ch_pc_hou_base.prefab", "ch_pc_hu_base.prefab", "ch_pc_niu_base.prefab", "ch_pc_tu_base.prefab", "monster_boar.prefab", "monster_wolf.prefab" } },
	};

	static string Cdn(string name) { return Path.Combine(AppContext.BaseDirectory, "cdn", name); }

	// Answers a request of the phone build; false for any other.
	public static bool Answer(HttpListenerContext context)
	{
		string path = context.Request.Url.AbsolutePath.Trim('/');
		NameValueCollection query = context.Request.QueryString;
		string host = context.Request.Url.Host, port = context.Request.Url.Port.ToString();
		string root = "http://" + host + ":" + port + "/";
		byte[] body = null;
		if (path == "appconfig")
		{
			string latest = File.ReadAllText(Cdn("codeversion.txt")).Trim();
			bool older = new Version(query["version"] ?? "0.0") < new Version(latest);
			body = Text("{\"app_upgrade\":" + (older ? -1 : 0) + ",\"app_version\":\"" + latest + "\",\"app_url\":\"" + root + "app/seed.apk\","
				+ "\"res_upgrade\":true,\"res_url\":\"" + root + "res/\",\"res_version\":\"1\",\"serverip\":\"" + host + "\",\"serverport\":\"" + port + "\","
				+ "\"downloadthread\":2,\"immediatelywrite\":true,\"hideguestlogin\":false,\"hidemainlogin\":false}");
		}
		else if (path == "signin")
		{
			string token = SignIn.Token(query["account"]);
			body = token == null ? null : Text("{\"token\":\"" + token + "\"}");
		}
		else if (path == "platformlogin")
		{
			string account = SignIn.Account(query["token"]);
			body = Text(account == null ? "{\"error\":1,\"platform_status\":1}"
				: AccountWeb.Login(query["type"] + ":" + account, string.Empty, false).TrimEnd('}') + ",\"error\":0,\"platform_status\":0,\"user_id\":\"" + account + "\"}");
		}
		else if (path == "app/seed.apk")
		{
			body = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Seed.dll"));
		}
		else if (path.StartsWith("res/"))
		{
			body = Res(path.Substring(4));
		}
		else
		{
			return false;
		}
		Console.WriteLine("http " + context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + (body == null ? " -> refused" : " -> " + body.Length + " bytes"));
		context.Response.StatusCode = body == null ? (path == "signin" ? 403 : 404) : 200;
		if (body != null)
			context.Response.OutputStream.Write(body, 0, body.Length);
		context.Response.Close();
		return true;
	}

	static byte[] Text(string text) { return Encoding.UTF8.GetBytes(text); }

	// A chunk's index (plain), its zip or one of its files (packed); null for a name no chunk has.
	static byte[] Res(string name)
	{
		foreach (KeyValuePair<string, string[]> chunk in chunks)
		{
			string zip = Path.GetFileNameWithoutExtension(chunk.Key) + ".zip";
			if (name == chunk.Key)
			{
				StringBuilder index = new StringBuilder();
				foreach (string file in chunk.Value)
					index.Append(Line(file, File.ReadAllBytes(Cdn(file)))).Append("|1|").Append(zip).Append('\n');
				return Text(index.Append(Line(zip, Zip(chunk.Value))).Append("|1\n").ToString());
			}
			if (name == zip)
				return Pack(Zip(chunk.Value));
			if (Array.IndexOf(chunk.Value, name) >= 0)
				return Pack(File.ReadAllBytes(Cdn(name)));
		}
		return null;
	}

	// "name:MD5|size|packed size" (the version and zip follow).
	static string Line(string name, byte[] data)
	{
		return name + ":" + Convert.ToHexString(MD5.HashData(data)) + "|" + data.Length + "|" + Pack(data).Length;
	}

	static byte[] Zip(string[] files)
	{
		MemoryStream zip = new MemoryStream();
		using (BinaryWriter writer = new BinaryWriter(zip))
			foreach (string file in files)
			{
				byte[] data = File.ReadAllBytes(Cdn(file));
				writer.Write(Line(file, data) + "|1");
				writer.Write(data);
			}
		return zip.ToArray();
	}

	// The .lzma format: the coder's 5 property bytes, the size as 8 bytes little-endian, the packed stream.
	static byte[] Pack(byte[] data)
	{
		MemoryStream stream = new MemoryStream();
		byte[] properties;
		using (LzmaStream lzma = new LzmaStream(new LzmaEncoderProperties(), false, stream))
		{
			properties = lzma.Properties;
			lzma.Write(data, 0, data.Length);
		}
		MemoryStream packed = new MemoryStream();
		packed.Write(properties, 0, 5);
		packed.Write(BitConverter.GetBytes((long)data.Length), 0, 8);
		packed.Write(stream.ToArray());
		return packed.ToArray();
	}
}
