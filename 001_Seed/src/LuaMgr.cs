/*
 * Keeps a static Instance, assigned in Start, and returns the whole text of appconfig.txt under
 * PlatformDefine.LuaRootPath(), read through a read-only stream.
 */
using Seed;
using System.IO;

public class LuaMgr
{
	public string appcofigfile = "appconfig.txt";
    public LuaMgr() { }

	public static LuaMgr Instance = null;
	

	public void Start()
	{
		Debuger.Log("LuaScriptController Awake");
		Instance = this;
	}
	
	private int StoreMethod(string name)
	{
		return 0;
	}
	
	public string RequestAppConfig(string appjsonparam)
	{
		string str = string.Empty;

		// FileMode.Open throws if the file does not exist.
		FileStream fs = new FileStream((PlatformDefine.LuaRootPath())+"appconfig.txt", FileMode.Open, FileAccess.Read);
		StreamReader sr = new StreamReader(fs);
		str = sr.ReadToEnd();
		sr.Close();
		fs.Close();

		return str;
	}
	
}
