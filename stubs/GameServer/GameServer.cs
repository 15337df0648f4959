// Stand-in for the game's servers (the account web server and the game server; not rebuilt, only what lets the
// client run). Started alone it reads "host:port" (or a url on it) from cdnurl.txt (the setting the client reads too), answers
// the web services on that port and the game on the next one, and logs each request to the console. "gm <name> ..."
// on its command line names the GM accounts (a platform's account as "google:<account>").
using System;
using System.IO;
using System.Threading;

public static class GameServer
{
	public static void Main(string[] args)
	{
		string setting = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "cdnurl.txt")).Trim();
		Uri address = new Uri(setting.Contains("://") ? setting : "http://" + setting);
		Start(address.Host, address.Port, address.Port + 1, args.Length > 0 && args[0] == "gm" ? args[1..] : new string[0]);
		Thread.Sleep(Timeout.Infinite);
	}

	// Listens on background threads and returns; the accounts of those names are GMs.
	public static void Start(string host, int webPort, int gamePort, params string[] gms)
	{
		AccountWeb.gms.UnionWith(gms);
		AccountWeb.Start(host, webPort, gamePort);
		GameSession.Listen(host, gamePort);
		Console.WriteLine("web on http://" + host + ":" + webPort + "/, game on " + host + ":" + gamePort);
	}

	// Drops the game's connections (the listener stays): the clients see the server go away.
	public static void DropSessions()
	{
		GameSession.DropAll();
	}
}
