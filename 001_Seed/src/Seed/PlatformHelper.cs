using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Boomlagoon.JSON;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The answers the native SDK sends back, one registered handler each.
    /// </summary>
    enum PLATFORM_CALLBACK_FUN
    {
        INITFINISHED,
        OBSIDIAN_LOGIN,
        LOGIN,
        LOGINFAILED,
        ANTIADDICTION,
        LOGOUT,
        GAMEPAUSE,
        OBSIDIAN_QUICKJOINCALLBACK,
        SYSTEMINFO,
        ASSETS,
        ALTERVIEW,
        DEVICETOKEN,
        PAY,
    }

    /// <summary>
    /// Bridge to the native SDK, on the object "platform". The game calls into the SDK by function
    /// name with JSON parameters; the SDK answers by sending OnPlatformCallBack a JSON text whose
    /// "fun" names a PLATFORM_CALLBACK_FUN. On Android the SDK lives in the game's activity, reached
    /// through the engine's Java bridge. A build without the SDK (PlatformDefine.IsSDK() false) has
    /// nothing native behind the bridge: calls into it go nowhere and no answer comes back.
    /// </summary>
    class PlatformHelper : MonoBehaviour
    {
        public enum PlatformFunName
        {
            assets,
        }

        private static Dictionary<PLATFORM_CALLBACK_FUN, Action<JSONObject>> callBacks = new Dictionary<PLATFORM_CALLBACK_FUN, Action<JSONObject>>();

        /// <summary>
        /// A later registration replaces the earlier handler of the same answer.
        /// </summary>
        public static void RegisterFunc(PLATFORM_CALLBACK_FUN fun, Action<JSONObject> callBack)
        {
            callBacks[fun] = callBack;
        }

        void OnPlatformCallBack(string json)
        {
            JSONObject obj = SeedJsonTool.ReaderJsonData(json);
            Action<JSONObject> callBack;
            if (obj != null && callBacks.TryGetValue((PLATFORM_CALLBACK_FUN)Enum.Parse(typeof(PLATFORM_CALLBACK_FUN), obj.GetString("fun")), out callBack))
            {
                callBack(obj);
            }
        }

        /// <summary>
        /// The activity that carries the SDK on Android.
        /// </summary>
        private static AndroidJavaObject Activity()
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            return jc.GetStatic<AndroidJavaObject>("currentActivity");
        }

        public static void call(string fun, JSONObject param = null)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                Activity().Call("call", fun, param == null ? string.Empty : param.ToString());
            }
        }

        public static void Log(string msg)
        {
            JSONObject param = new JSONObject();
            param.Add("msg", new JSONValue(msg));
            call("log", param);
        }

        public static void SetExtData(string type)
        {
            JSONObject param = new JSONObject();
            param.Add("type", new JSONValue(type));
            call("setextdata", param);
        }

        public static void EnterServer()
        {
            call("enterserver");
        }

        public static void SelectPlatformLogin(int type)
        {
            JSONObject param = new JSONObject();
            param.Add("type", new JSONValue(type));
            call("selectplatformlogin", param);
        }

        public static void SendTJPlacement(string placement)
        {
            JSONObject param = new JSONObject();
            param.Add("placement", new JSONValue(placement));
            call("sendtjplacement", param);
        }

        public static void SendTapjoyEvent(string category, string name, string parameter1, string parameter2, Dictionary<string, long> values = null)
        {
            JSONObject param = new JSONObject();
            param.Add("category", new JSONValue(category));
            param.Add("name", new JSONValue(name));
            param.Add("parameter1", new JSONValue(parameter1));
            param.Add("parameter2", new JSONValue(parameter2));
            if (values != null)
            {
                JSONObject counts = new JSONObject();
                foreach (KeyValuePair<string, long> value in values)
                {
                    counts.Add(value.Key, new JSONValue(value.Value));
                }
                param.Add("values", new JSONValue(counts));
            }
            call("sendtapjoyevent", param);
        }

        public static void SetCohortVariable(int index, string value)
        {
            JSONObject param = new JSONObject();
            param.Add("index", new JSONValue(index));
            param.Add("value", new JSONValue(value));
            call("setcohortvariable", param);
        }

        public static void DisplayAchieve()
        {
            call("displayachieve");
        }

        public static void DisplayLeaderBoard()
        {
            call("displayleaderboard");
        }

        public static void RequestInfoFromChannel()
        {
            call("requestinfofromchannel");
        }

        public static void PayByID(string orderId, int buyId, int vcamount, string sign)
        {
            JSONObject param = new JSONObject();
            param.Add("orderId", new JSONValue(orderId));
            param.Add("buyId", new JSONValue(buyId));
            param.Add("vcamount", new JSONValue(vcamount));
            param.Add("sign", new JSONValue(sign));
            call("paybyid", param);
            PayWithoutSDK(orderId, sign);
        }

        public static void PayByRechargeInfo(string orderId, s_recharge_info.s_recharge_info_data info, int vcamount, string sign)
        {
            JSONObject param = new JSONObject();
            param.Add("orderId", new JSONValue(orderId));
            param.Add("id", new JSONValue(info.id));
            param.Add("vcamount", new JSONValue(vcamount));
            param.Add("sign", new JSONValue(sign));
            call("paybyrechargeinfo", param);
            PayWithoutSDK(orderId, sign);
        }

        /// <summary>
        /// Without the SDK the order goes to the billing service itself (MsgPayment.RequestGooglePlayBilling), and
        /// the SDK's PAY answer follows once it has answered; the server's pay result comes only for a paid order.
        /// </summary>
        static void PayWithoutSDK(string orderId, string sign)
        {
            if (!PlatformDefine.IsSDK())
            {
                PlatformHelper platform = GameObject.Find("platform").GetComponent<PlatformHelper>();
                platform.StartCoroutine(MsgPayment.RequestGooglePlayBilling(orderId + "|" + sign, answer => platform.OnPlatformCallBack("{\"fun\":\"PAY\",\"order_id\":\"" + orderId + "\"}")));
            }
        }

        public static void ApplePayResponse(string orderId, bool result)
        {
            JSONObject param = new JSONObject();
            param.Add("orderId", new JSONValue(orderId));
            param.Add("result", new JSONValue(result));
            call("applepayresponse", param);
        }

        public static void KoreaPayResponse(string orderId, bool result)
        {
            JSONObject param = new JSONObject();
            param.Add("orderId", new JSONValue(orderId));
            param.Add("result", new JSONValue(result));
            call("koreapayresponse", param);
        }

        /// <summary>
        /// The app upgrade's state as JSON {status, progress, max}; empty while nothing upgrades.
        /// </summary>
        public static string CheckAppUpgradeStatus()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                return Activity().Call<string>("checkAppUpgradeStatus");
            }
            return string.Empty;
        }

        public static string Getdeviceinfo()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                return Activity().Call<string>("getdeviceinfo");
            }
            return SystemInfo.deviceUniqueIdentifier;
        }

        /// <summary>
        /// The address to connect to and its family. A host name is resolved to its first address.
        /// </summary>
        public static void getIPType(string ip, string port, out string newIp, out AddressFamily family)
        {
            IPAddress address;
            if (!IPAddress.TryParse(ip, out address))
            {
                address = Dns.GetHostAddresses(ip)[0];
            }
            newIp = address.ToString();
            family = address.AddressFamily;
        }

        /// <summary>
        /// A file shipped in StreamingAssets. On Android they lie inside the package, which only the
        /// activity can read; it gives null for a file the package lacks.
        /// </summary>
        public static byte[] ReadFile(string name)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                return Activity().Call<byte[]>("readFile", name);
            }
            return File.ReadAllBytes(PlatformDefine.StreamingAssets() + name);
        }
    }
}
