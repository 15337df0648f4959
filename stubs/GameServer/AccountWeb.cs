// Stand-in for the account web server (SysDef's HTTP_* addresses): login, register, quick join and debug login
// give {"id","token"}; the partition list names two game servers (both this machine's game port) and the first
// as played before; two announcements; print points, the client's log upload and billing get plain answers (billing
// always unpaid), the print points and the log upload logged field by field.
// Accounts live in memory while the server runs; a name logs in the first time it is seen, a wrong password or
// a name registered twice gets 403, which the client shows as a failed login.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Threading;

static class AccountWeb
{
	class Account
	{
		public int id;
		public string password;
		public long made = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	static readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
	static readonly Dictionary<string, int> tokens = new Dictionary<string, int>();
	// The names of the GM accounts (the server's command line), whose login says gm.
	public static readonly HashSet<string> gms = new HashSet<string>();
	static string gameAddress;

	// The announcements, as the web service and the game server's announcement package give them.
	public const string Announcements = "{\"queryList\":["
		+ "{\"id\":1,\"title\":\"Welcome\",\"begin_time\":1700000000,\"ui_show\":1,\"type\":0,\"icon\":\"welcome\",\"text\":\"The servers are open.\"},"
		+ "{\"id\":2,\"title\":\"Weekend event\",\"begin_time\":1700600000,\"ui_show\":1,\"type\":1,\"icon\":\"event\",\"text\":\"Double coin$$$all weekend.\"}]}";

	public static void Start(string host, int port, int gamePort)
	{
		gameAddress = host + ":" + gamePort;
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://" + host + ":" + port + "/");
		listener.Start();
		new Thread(() =>
		{
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				ThreadPool.QueueUserWorkItem(_ => Answer(context));
			}
		}) { IsBackground = true }.Start();
	}

	// The account id a token was given to; 0 for an unknown token.
	public static int AccountOf(string token)
	{
		lock (accounts)
		{
			int id;
			return tokens.TryGetValue(token ?? string.Empty, out id) ? id : 0;
		}
	}

	public static bool IsGm(int id)
	{
		lock (accounts)
		{
			foreach (KeyValuePair<string, Account> account in accounts)
				if (account.Value.id == id)
					return gms.Contains(account.Key);
			return false;
		}
	}

	// When the account was made (seconds since 1970).
	public static long MadeAt(int id)
	{
		lock (accounts)
		{
			foreach (Account account in accounts.Values)
				if (account.id == id)
					return account.made;
			return 0;
		}
	}

	static void Answer(HttpListenerContext context)
	{
		if (PhoneWeb.Answer(context))
			return;
		string path = context.Request.Url.AbsolutePath.Trim('/');
		NameValueCollection query = context.Request.QueryString;
		int status = 200;
		string reply;
		string seen = "http " + context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery;
		switch (path)
		{
			case "login":
				reply = Login(query["username"], query["password"], false);
				break;
			case "register":
				reply = Login(query["username"], query["password"], true);
				break;
			case "quickjoin":
				reply = Login("guest" + query["duid"], string.Empty, false);
				break;
			case "debuglogin":
				reply = Login(query["username"], "obsidian", false);
				break;
			case "partitions":
				string local = "{\"id\":1,\"ip\":\"" + gameAddress + "\",\"name\":\"Local\",\"status\":1,\"maintain\":0,\"content\":\"\"}";
				reply = "{\"history\":[" + local + "],\"all\":[" + local + ",{\"id\":2,\"ip\":\"" + gameAddress + "\",\"name\":\"Second\",\"status\":3,\"maintain\":0,\"content\":\"\"}]}";
				break;
			case "announcement":
				reply = Announcements;
				break;
			case "printpoint":
			case "studio/Upload":
				seen += Environment.NewLine + Fields(context.Request);
				reply = "{}";
				break;
			default:
				status = path.StartsWith("billing") ? 200 : 404;
				reply = status == 200 ? "{\"result\":false}" : string.Empty;
				break;
		}
		Console.WriteLine(seen);
		if (reply == null)
		{
			status = 403;
			reply = string.Empty;
		}
		byte[] body = Encoding.UTF8.GetBytes(reply);
		context.Response.StatusCode = status;
		context.Response.ContentType = "application/json";
		context.Response.OutputStream.Write(body, 0, body.Length);
		context.Response.Close();
	}

	// Each field of a posted form, url-encoded or multipart (a file part with its file name): "  name: value" a line.
	static string Fields(HttpListenerRequest request)
	{
		StringBuilder log = new StringBuilder();
		string body = new System.IO.StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
		string type = request.ContentType ?? string.Empty;
		if (!type.StartsWith("multipart/"))
		{
			NameValueCollection fields = System.Web.HttpUtility.ParseQueryString(body);
			foreach (string name in fields)
				log.AppendLine("  " + name + ": " + fields[name]);
		}
		else
		{
			string boundary = "--" + type.Substring(type.IndexOf("boundary=") + 9).Trim('"');
			foreach (string part in body.Split(new string[] { boundary }, StringSplitOptions.None))
			{
				int split = part.IndexOf("\r\n\r\n");
				if (split < 0)
					continue;
				string head = part.Substring(0, split);
				string name = System.Text.RegularExpressions.Regex.Match(head, "name=\"?([^\";\r]*)").Groups[1].Value;
				string file = System.Text.RegularExpressions.Regex.Match(head, "filename=\"?([^\";\r]*)").Groups[1].Value;
				log.AppendLine("  " + name + (file.Length > 0 ? " (" + file + ")" : string.Empty) + ": " + part.Substring(split + 4).TrimEnd('\r', '\n'));
			}
		}
		return log.ToString().TrimEnd();
	}

	// {"id","token"}, or null (refused) for a wrong password or a name registered twice.
	internal static string Login(string name, string password, bool register)
	{
		if (string.IsNullOrEmpty(name))
			return null;
		lock (accounts)
		{
			Account account;
			if (accounts.TryGetValue(name, out account))
			{
				if (register || account.password != password)
					return null;
			}
			else
			{
				account = new Account { id = accounts.Count + 1, password = password };
				accounts.Add(name, account);
			}
			string token = Guid.NewGuid().ToString("N");
			tokens[token] = account.id;
			return "{\"id\":" + account.id + ",\"token\":\"" + token + "\"}";
		}
	}
}
