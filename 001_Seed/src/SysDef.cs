using System.Collections.Generic;
using System.IO;
using Seed;
using UnityEngine;

/// <summary>
/// Session state and server addresses. The account server comes from the SDK's app config, or in
/// a build without the SDK from StreamingAssets/cdnurl.txt, which holds its "host:port" (or the
/// app config's address on it, which the SDK build reads).
/// </summary>
class SysDef
{
    public static string HTTP_LOGIN_SERVER_URL = string.Empty;
    public static string HTTP_REGISTER_SERVER_URL = string.Empty;
    public static string HTTP_ENTERGAME_SERVER_URL = string.Empty;
    public static string HTTP_DEBUG_SERVER_URL = string.Empty;
    public static string HTTP_GETPARTITIONLISTBYTOKEN_URL = string.Empty;
    public static string HTTP_ANNOUNCEMENT_URL = string.Empty;
    public static string HTTP_PRINT_POINT_URL = string.Empty;
    public static string HTTP_KOREA_BILLING_URL = string.Empty;

    /// <summary>
    /// The game server; GAME_SERVER_IP_PORT is the HTTP port on the same host.
    /// </summary>
    public static string GAME_SERVER_IP = string.Empty;
    public static int GAME_SERVER_PORT = 0;
    public static string GAME_SERVER_IP_PORT = string.Empty;

    public static int Account_Id = 0;
    public static string Account_Token = string.Empty;
    public static string SDKUID = string.Empty;
    public static int Account_age = 0;
    public static int Account_birthday = 0;
    public static int Account_rechargeamount = 0;
    public static long Role_Id = 0;
    public static string Role_Name = string.Empty;

    public static string STATIC_DATA_BASE_MD5 = string.Empty;
    public static string STATIC_DATA_SERVER_MD5 = string.Empty;

    /// <summary>
    /// s_config_info's number by name, kept once read.
    /// </summary>
    public static Dictionary<string, string> Config = new Dictionary<string, string>();

    public static string persistentDataPath
    {
        get { return Application.persistentDataPath; }
    }

    static SysDef()
    {
        string file = PlatformDefine.StreamingAssets() + "cdnurl.txt";
        if (!PlatformDefine.IsSDK() && File.Exists(file))
        {
            string setting = File.ReadAllText(file).Trim();
            System.Uri server = new System.Uri(setting.Contains("://") ? setting : "http://" + setting);
            InitServerUrl(server.Host, server.Port.ToString());
        }
    }

    /// <summary>
    /// Points every web service at the account server ip:port.
    /// </summary>
    public static void InitServerUrl(string ip, string port)
    {
        GAME_SERVER_IP = ip;
        GAME_SERVER_IP_PORT = port;
        string root = "http://" + ip + ":" + port + "/";
        HTTP_LOGIN_SERVER_URL = root + "login?";
        HTTP_REGISTER_SERVER_URL = root + "register?";
        HTTP_ENTERGAME_SERVER_URL = root + "quickjoin?";
        HTTP_DEBUG_SERVER_URL = root + "debuglogin?username=";
        HTTP_GETPARTITIONLISTBYTOKEN_URL = root + "partitions?";
        HTTP_ANNOUNCEMENT_URL = root + "announcement";
        HTTP_PRINT_POINT_URL = root + "printpoint";
        HTTP_KOREA_BILLING_URL = root + "billing/";
        PlatformDefine.HTTP_PLATFORM_LOGIN_URL = root + "platformlogin?";
    }

    /// <summary>
    /// Empty when s_config_info has no row of that name.
    /// </summary>
    public static string GetConfig(string name)
    {
        string value;
        if (!Config.TryGetValue(name, out value))
        {
            List<s_config_info.s_config_info_data> rows = s_config_info.GetDataByQuery(new string[] { "name" }, new string[] { "==" }, new string[] { name });
            value = rows.Count > 0 ? rows[0].number : string.Empty;
            Config.Add(name, value);
        }
        return value;
    }
}
