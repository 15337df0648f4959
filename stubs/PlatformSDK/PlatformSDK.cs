// Stand-in for the native SDK of the phone build (not rebuilt): the game's Android activity, which the game reaches
// as com.unity3d.player.UnityPlayer.currentActivity through the engine's Java bridge. It takes PlatformHelper's calls
// by name with their JSON, and answers the way the game's PLATFORM_CALLBACK_FUN handlers read them, by
// UnitySendMessage to OnPlatformCallBack on the object "platform":
//   systeminfo       -> SYSTEMINFO: the channel (google, id 1), Android, Wi-Fi, the free space of the work folder
//   init             -> INITFINISHED, with the user center shown (Google's achievements and leaderboards, whose
//                    displayachieve and displayleaderboard are taken and logged)
//   assets           -> ASSETS: the files of the package (StreamingAssets), their folders made in the work folder
//   app_upgrade      fetches the new package from its address; checkAppUpgradeStatus tells how far (status 11 with
//                    progress and max while it comes, 1 once it is in, 12 when it failed)
//   login            -> OBSIDIAN_LOGIN with the channel google: the game shows its choice of sign-in
//   selectplatformlogin  Google (3): the phone's Google account signs in at the sign-in service (SignIn, on the web
//                    stand-in that the package's cdnurl.txt names) -> LOGIN with the token; no account on the phone,
//                    or refused -> LOGINFAILED. Guest (4) -> OBSIDIAN_QUICKJOINCALLBACK. Others: no sign-in of
//                    theirs here -> LOGINFAILED
//   logout           signs out -> LOGOUT (autologin as asked)
//   devicetoken      -> DEVICETOKEN: this install's push token
//   registerLocalNotification, cancelRegisterLocalNotification, cancelAllRegisterLocalNotification
//                    keep and drop the game's local notifications by msgid (Notifications lists them)
//   paybyid, paybyrechargeinfo  the store takes no money (unpaid, always) -> PAY with the order
//   anything else (log, tool bar, statistics, anti-addiction, ...) is taken and logged.
// readFile gives a file of the package (null when it lacks it), getdeviceinfo the device's id. Each call and answer
// is logged to the console ("sdk <- ", "sdk -> ", a long answer cut short).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using UnityEngine;

public class PlatformSDK
{
	public static PlatformSDK currentActivity;

	static readonly HttpClient http = new HttpClient();

	readonly string account;
	readonly string pushToken = Guid.NewGuid().ToString("N");
	readonly Dictionary<string, string> notifications = new Dictionary<string, string>();
	string workPath = string.Empty;
	volatile string upgradeStatus = string.Empty;

	PlatformSDK(string account)
	{
		this.account = account;
	}

	// The host plays a phone: this activity behind UnityPlayer, with that Google account on the phone (null: none).
	public static void Join(string account)
	{
		currentActivity = new PlatformSDK(account);
		AndroidJavaClass.Join("com.unity3d.player.UnityPlayer", typeof(PlatformSDK));
	}

	// The msgids of the local notifications the game left registered.
	public string[] Notifications
	{
		get { lock (notifications) return notifications.Keys.ToArray(); }
	}

	public void call(string fun, string param)
	{
		Console.WriteLine("sdk <- " + fun + " " + param);
		JsonObject args = string.IsNullOrEmpty(param) ? new JsonObject() : JsonNode.Parse(param).AsObject();
		switch (fun)
		{
			case "systeminfo":
				workPath = (string)args["work_path"];
				Answer("SYSTEMINFO", new JsonObject { ["platform"] = "google", ["platformid"] = 1, ["ostype"] = "android",
					["osversion"] = Environment.OSVersion.VersionString, ["nettype"] = "WIFI", ["isjailbreak"] = false,
					["diskspace"] = new DriveInfo(Path.GetFullPath(workPath)).AvailableFreeSpace, ["isGooglePlay"] = true });
				break;
			case "init":
				Answer("INITFINISHED", new JsonObject { ["show_usercenter"] = true });
				break;
			case "assets":
				string package = Application.streamingAssetsPath;
				string[] files = Directory.GetFiles(package, "*", SearchOption.AllDirectories).Select(f => Path.GetRelativePath(package, f).Replace('\\', '/')).ToArray();
				foreach (string file in files)
					Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(workPath, file)));
				Answer("ASSETS", new JsonObject { ["files"] = string.Join("|", files) });
				break;
			case "app_upgrade":
				Upgrade((string)args["app_url"]);
				break;
			case "login":
				Answer("OBSIDIAN_LOGIN", new JsonObject { ["channel"] = "google" });
				break;
			case "selectplatformlogin":
				int type = (int)args["type"];
				if (type == 3)
					SignInGoogle();
				else if (type == 4)
					Answer("OBSIDIAN_QUICKJOINCALLBACK", new JsonObject { ["platform"] = "google", ["platformid"] = 1, ["channel"] = "google" });
				else
					Answer("LOGINFAILED", new JsonObject());
				break;
			case "logout":
				Answer("LOGOUT", new JsonObject { ["autologin"] = args["autologin"] != null && (bool)args["autologin"] });
				break;
			case "devicetoken":
				Answer("DEVICETOKEN", new JsonObject { ["token"] = pushToken });
				break;
			case "registerLocalNotification":
				lock (notifications)
					notifications[(string)args["msgid"]] = param;
				break;
			case "cancelRegisterLocalNotification":
				lock (notifications)
					notifications.Remove((string)args["msgid"]);
				break;
			case "cancelAllRegisterLocalNotification":
				lock (notifications)
					notifications.Clear();
				break;
			case "paybyid":
			case "paybyrechargeinfo":
				Answer("PAY", new JsonObject { ["order_id"] = (string)args["orderId"], ["paid"] = false });
				break;
		}
	}

	public string checkAppUpgradeStatus()
	{
		return upgradeStatus;
	}

	public string getdeviceinfo()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}

	public byte[] readFile(string name)
	{
		string file = Path.Combine(Application.streamingAssetsPath, name);
		return File.Exists(file) ? File.ReadAllBytes(file) : null;
	}

	static void Answer(string fun, JsonObject values)
	{
		values["fun"] = fun;
		string json = values.ToJsonString();
		Console.WriteLine("sdk -> " + (json.Length > 300 ? json.Substring(0, 300) + "..." : json));
		PlayerLoop.SendMessage("platform", "OnPlatformCallBack", json);
	}

	// The sign-in service is on the web stand-in whose address the package's cdnurl.txt gives ("host:port" or a url).
	static string SignInAddress()
	{
		string setting = File.ReadAllLines(Path.Combine(Application.streamingAssetsPath, "cdnurl.txt"))[0].Trim();
		Uri web = new Uri(setting.Contains("://") ? setting : "http://" + setting);
		return "http://" + web.Authority + "/signin";
	}

	void SignInGoogle()
	{
		if (account == null)
		{
			Answer("LOGINFAILED", new JsonObject());
			return;
		}
		string address = SignInAddress() + "?account=" + Uri.EscapeDataString(account);
		Task.Run(async () =>
		{
			string token = null;
			try
			{
				HttpResponseMessage response = await http.GetAsync(address);
				if (response.IsSuccessStatusCode)
					token = (string)JsonNode.Parse(await response.Content.ReadAsStringAsync())["token"];
			}
			catch (HttpRequestException)
			{
				// The service can't be reached: the sign-in fails as a refused one does.
			}
			if (token == null)
				Answer("LOGINFAILED", new JsonObject());
			else
				Answer("LOGIN", new JsonObject { ["sessionid"] = token, ["platform"] = "google", ["platformid"] = 1, ["channel"] = "google" });
		});
	}

	// Fetches the package into the work folder; installing it is the phone's, not the game's.
	void Upgrade(string address)
	{
		upgradeStatus = "{\"status\":11,\"progress\":0,\"max\":0}";
		Task.Run(async () =>
		{
			using (HttpResponseMessage response = await http.GetAsync(address, HttpCompletionOption.ResponseHeadersRead))
			{
				if (!response.IsSuccessStatusCode)
				{
					upgradeStatus = "{\"status\":12}";
					return;
				}
				long max = response.Content.Headers.ContentLength ?? 0;
				byte[] buffer = new byte[16384];
				long progress = 0;
				using (Stream from = await response.Content.ReadAsStreamAsync())
				using (FileStream to = File.Create(Path.Combine(workPath, Path.GetFileName(new Uri(address).AbsolutePath))))
				{
					int read;
					while ((read = await from.ReadAsync(buffer, 0, buffer.Length)) > 0)
					{
						to.Write(buffer, 0, read);
						progress += read;
						upgradeStatus = "{\"status\":11,\"progress\":" + progress + ",\"max\":" + max + "}";
					}
				}
			}
			upgradeStatus = "{\"status\":1}";
		});
	}
}
