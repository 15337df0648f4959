using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Boomlagoon.JSON;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// What the client knows of the device, the channel and its paths. The SDK fills most fields from
    /// its SYSTEMINFO and login replies and the app config; a build without the SDK keeps the
    /// defaults below.
    /// </summary>
    class PlatformDefine
    {
        /// <summary>
        /// Channel ids the SDK reports in platformid.
        /// </summary>
        public class PlatformID
        {
            public const int IN_GOOGLE = 1;
            public const int IN_NAVER = 2;
            public const int GA_NAVER = 3;
            public const int IN_KT = 4;
            public const int GA_KT = 5;
            public const int IN_KAKAO = 6;
            public const int GA_KAKAO = 7;
            public const int DM_PAYERMAX = 8;
        }

        // systeminfo
        public static long diskspace = 0;
        public static string platform = string.Empty;
        public static int platformid = 0;
        public static string ostype = string.Empty;
        public static string osversion = string.Empty;
        public static bool isjailbreak = false;
        public static string nettype = "unknow";
        public static string bundleidentifier = string.Empty;
        public static bool isNeedRequestPayInfoFromChannel = false;
        public static bool isAppStore = false;
        public static bool isGooglePlay = false;
        public static bool isWriteLog = false;
        public static bool getsdkinfosuccess = false;

        // login
        public static string encrypt = string.Empty;
        public static string extparams = string.Empty;
        public static string channel = string.Empty;
        public static string deviceToken = string.Empty;
        public static bool isQuickJoinLogin = false;
        public static string HTTP_PLATFORM_LOGIN_URL = string.Empty;
        public static bool show_usercenter = false;
        public static string Setting_ChangeAccountTitle = null;
        public static string formatstr1 = string.Empty;

        // appconfig
        public static string AppLocalVersion = string.Empty;
        public static string localResVersion = string.Empty;
        public static string Cdn_Url = string.Empty;
        public static int app_upgrade = 0;
        public static string app_version = string.Empty;
        public static string app_url = string.Empty;
        public static bool res_upgrade = true;
        public static string res_url = string.Empty;
        public static string res_version = string.Empty;
        public static string lang_md5 = string.Empty;
        public static bool hideguestlogin = false;
        public static bool hidemainlogin = false;
        public static int downloadthread = 5;
        public static bool slowdownload = false;
        public static bool immediatelywrite = false;
        public static bool silentdownload = false;
        public static bool oldmaplv = false;
        public static bool hidePrivileged = false;
        public static bool isshowerrorid = false;
        public static Dictionary<string, string> ResUrlList = new Dictionary<string, string>();

        /// <summary>
        /// The texts shown before the database is open, one a line of lang.txt.
        /// </summary>
        public static string[] splash_lang = new string[0];
        public static int alterres = ALTER_RES.WAITING;

        /// <summary>
        /// The phone builds carry the native SDK; the desktop player does not.
        /// </summary>
        public static bool IsSDK()
        {
            return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
        }

        public static string PersistentDataPath()
        {
            return Application.persistentDataPath + "/";
        }

        public static string StreamingAssets()
        {
            return Application.streamingAssetsPath + "/";
        }

        /// <summary>
        /// StreamingAssets as a WWW url; on Android the path is already one (jar:file://).
        /// </summary>
        public static string wwwStreamingAssets()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                return StreamingAssets();
            }
            return "file://" + StreamingAssets();
        }

        public static string LuaRootPath()
        {
            return PersistentDataPath();
        }

        public static string LangPath()
        {
            return PersistentDataPath() + "lang.txt";
        }

        public static void InitLang()
        {
            if (File.Exists(LangPath()))
            {
                splash_lang = File.ReadAllLines(LangPath());
            }
        }

        public static int getPlatformID()
        {
            return platformid;
        }

        public static string getPlatform()
        {
            return platform;
        }

        public static string getChannel()
        {
            return channel;
        }

        public static int getOsTypeID()
        {
            switch (Application.platform)
            {
                case RuntimePlatform.Android: return 1;
                case RuntimePlatform.IPhonePlayer: return 2;
                default: return 0;
            }
        }

        public static string getOsTypeName()
        {
            return string.IsNullOrEmpty(ostype) ? Application.platform.ToString() : ostype;
        }

        public static string getAppVersion()
        {
            return AppLocalVersion;
        }

        public static string getFullVersion()
        {
            return string.IsNullOrEmpty(res_version) ? AppLocalVersion : AppLocalVersion + "." + res_version;
        }

        /// <summary>
        /// The text id to show on this channel; every channel here uses the common texts.
        /// </summary>
        public static int getMultiLangID(int id)
        {
            return id;
        }

        /// <summary>
        /// The res version a CDN url names in its "version" parameter, empty if it names none.
        /// </summary>
        public static string parseResVersion(string url)
        {
            int start = url.IndexOf("version=");
            if (start < 0)
            {
                return string.Empty;
            }
            start += "version=".Length;
            int end = url.IndexOf('&', start);
            return end < 0 ? url.Substring(start) : url.Substring(start, end - start);
        }

        public static string formatstring(string format, string[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>
        /// Groups the digits in threes, e.g. 1234567 gives "1,234,567".
        /// </summary>
        public static string splitnumer(long number)
        {
            return number.ToString("N0");
        }

        public static string stringMd5(string text)
        {
            return Md5(Encoding.UTF8.GetBytes(text));
        }

        public static string fileMd5(string path)
        {
            return Md5(File.ReadAllBytes(path));
        }

        private static string Md5(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(data)).Replace("-", string.Empty);
            }
        }

        public static void SendErrorMsg(int error)
        {
            Debuger.LogError("GAMEERROR " + error);
        }

        /// <summary>
        /// The upgrade box's answer: its first button (1) upgrades, the other goes on without.
        /// </summary>
        public static void MsgBoxCallback(int choice)
        {
            alterres = choice == 1 ? ALTER_RES.CANCEL : ALTER_RES.ENTER;
        }

        public static void AlterViewCallback(JSONObject obj)
        {
            alterres = (int)obj.GetNumber("choice");
        }
    }
}
