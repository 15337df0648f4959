/*
 * Reports player and economy events to the platform layer, one static method per event. Each
 * method builds a fresh JSONObject whose "api" entry names the event, adds that event's fields
 * under the shared key constants, and hands it to PlatformHelper.call with the "flinfo" name. The
 * class keeps no state besides these constant keys, and no method depends on another having been
 * called first. Only Pay reads game data and can return without reporting anything.
 */
namespace Seed
{
	using UnityEngine;
	using Boomlagoon.JSON;

	//各平台统计工具
	class PlatformStatistics : MonoBehaviour  
	{
		/// <summary>
		/// Every report goes through PlatformHelper.call under this name, and API is the key whose
		/// value tells events apart.
		/// </summary>
		static string FLINFO = "flinfo";
		static string API = "api";

		static string LOGIN = "login";
		static string LOGOUT = "logout";

		static string PLAYERINFO = "player";
		static string UID = "uid";
		static string PID = "pid";
		static string PLAYERNAME = "nickname";
		static string PLAYERLEVEL = "playerlvl";
		static string SERVERID = "serverid";
		static string ORDERID = "order";

		static string PAY = "pay";
		static string PAYSUCCESS = "paysuccess";

		static string ITEMID = "itemid";
		static string VCAWARD = "vcaward";
		static string PURCHASE = "purchase";
		static string COUNT = "num";
		static string PRICE = "price";
		static string VCTYPE = "vctype";
		static string USEITEM = "useitem";

		static string MISSIONID = "missonid";
		static string ACCEPTMISSION = "acceptmission";
		static string COMMITMISSION = "commitmission";
		static string MISSIONFAILED = "missionfailed";

		static string REASON = "reason";
		static string AMOUNT = "amount";
		static string VCAMOUNT = "vcamount";

		static string LOGINSUCCESS = "loginsuccess";
		static string COMBATPOWER = "combatpower";
		static string ENTERMULTIPVE = "entermultipve";

		//由于UC的限制，登录发包必须放在登录函数内部
		public static void LoginSuccess(string uid,string serverid = "1")
		{
			JSONObject obj = new JSONObject();
			// The uid and serverid are sent as strings, and serverid is "1" when the caller leaves
			// it out.
			obj.Add(API, new JSONValue(LOGINSUCCESS));
			obj.Add(UID, new JSONValue(uid));
			obj.Add(SERVERID, new JSONValue(serverid));
			PlatformHelper.call(FLINFO, obj);
		}

		//登出离线发包注意
		public static void Logout()
		{
			JSONObject obj = new JSONObject();
			obj.Add(API, new JSONValue(LOGOUT));
			PlatformHelper.call(FLINFO, obj);
		}

		public static void PlayerInfo(string guid, string pid, string name, int level, string serverid)
		{
			JSONObject obj = new JSONObject();
			obj.Add(API, new JSONValue(PLAYERINFO));
			obj.Add(UID, new JSONValue(guid));
			obj.Add(PID, new JSONValue(pid));
			obj.Add(PLAYERNAME, new JSONValue(name));
			// The level goes in as a numeric JSON value, while the ids and the name stay strings.
			obj.Add(PLAYERLEVEL, new JSONValue(level));
			obj.Add(SERVERID, new JSONValue(serverid));
			PlatformHelper.call(FLINFO, obj);
		}

		public static void GainCombatPower(int power)
		{
			JSONObject obj = new JSONObject();
			obj.Add(API, new JSONValue(COMBATPOWER));
			// Combat power is reported under the same "num" key that Purchase and UseItem use for
			// item counts.
			obj.Add(COUNT, new JSONValue(power));
			PlatformHelper.call(FLINFO, obj);
		}

		public static void EnterMultiPve()
		{
			JSONObject obj = new JSONObject();
			obj.Add(API, new JSONValue(ENTERMULTIPVE));
			PlatformHelper.call(FLINFO, obj);
		}

		//游戏发包前需要生成定单
		public static void Pay(string orderid, int buyid, int vcamount)
		{
			// The recharge row for buyid supplies the item id, the cost and the currency type, so
			// an unknown buyid sends no report at all.
			s_recharge_info.s_recharge_info_data data = s_recharge_info.GetDataById(buyid);
			if (data == null)
				return;

			string itemid = data.id.ToString();
			string amount = data.cost.ToString();
			string type = data.type.ToString();
			// Only type 2 keeps the caller's virtual-currency amount, and any other type reports
			// 1. For example, Pay("o1", 5, 300) with row 5 of type 1 sends vcamount "1", while a
			// row of type 2 would send "300".
			if (data.type != 2)
				vcamount = 1;

			JSONObject obj = new JSONObject();
			obj.Add(API, new JSONValue(PAY));
			obj.Add(ORDERID, new JSONValue(orderid));
			obj.Add(ITEMID, new JSONValue(itemid));
			// The cost from the table is sent as its ToString text and not as a number.
			obj.Add(AMOUNT, new JSONValue(amount));
			obj.Add(VCAMOUNT, new JSONValue(vcamount.ToString()));
			obj.Add(VCTYPE, new JSONValue(type));
			PlatformHelper.call(FLINFO, obj);
		}

		public static void PaySuccess(string orderid, string productName, string productID, float price, float totalcost = 0f)
		{
			JSONObject obj = new JSONObject();
			obj.Add(API, new JSONValue(PAYSUCCESS));
			obj.Add(ORDERID, new JSONValue(orderid));
			// These keys are written as literals instead of constants, and "price" matches the
			// PRICE key. The price and totalcost go in as numeric values, and totalcost is 0 when
			// the caller leaves it out.
			obj.Add("productName", new JSONValue(productName));
			obj.Add("productID", new JSONValue(productID));
			obj.Add("price", new JSONValue(price));
			obj.Add("totalcost", new JSONValue(totalcost));
			PlatformHelper.call(FLINFO, obj);
		}

		public static void VCAward(string amount, string reason, string vctype)
		{
			JSONObject obj = new JSONObject();
			obj.Add(API, new JSONValue(VCAWARD));
			// The amount, reason and currency type come in as caller-formatted strings and are
			// passed through unchanged.
			obj.Add(AMOUNT, new JSONValue(amount));
			obj.Add(REASON, new JSONValue(reason));
			obj.Add(VCTYPE, new JSONValue(vctype));
			PlatformHelper.call(FLINFO, obj);
		}

		public static void Purchase(string itemid, string count, string price, string vctype)
		{
			JSONObject obj = new JSONObject();
			obj.Add(API, new JSONValue(PURCHASE));
			obj.Add(ITEMID, new JSONValue(itemid));
			// The count and price are forwarded as strings, unlike the numeric values sent by
			// GainCombatPower and PaySuccess.
			obj.Add(COUNT, new JSONValue(count));
			obj.Add(PRICE, new JSONValue(price));
			obj.Add(VCTYPE, new JSONValue(vctype));
			PlatformHelper.call(FLINFO, obj);
		}

		public static void UseItem(string itemid, string count)
		{
			JSONObject obj = new JSONObject();
			obj.Add(API, new JSONValue(USEITEM));
			obj.Add(ITEMID, new JSONValue(itemid));
			obj.Add(COUNT, new JSONValue(count));
			PlatformHelper.call(FLINFO, obj);
		}

		public static void AcceptMission(string missionid)
		{
			JSONObject obj = new JSONObject();
			obj.Add(API, new JSONValue(ACCEPTMISSION));
			obj.Add(MISSIONID, new JSONValue(missionid));
			PlatformHelper.call(FLINFO, obj);
		}

		public static void CommitMission(string missionid)
		{
			JSONObject obj = new JSONObject();
			obj.Add(API, new JSONValue(COMMITMISSION));
			obj.Add(MISSIONID, new JSONValue(missionid));
			PlatformHelper.call(FLINFO, obj);
		}

		public static void MissionFailed(string missionid, string reason)
		{
			JSONObject obj = new JSONObject();
			obj.Add(API, new JSONValue(MISSIONFAILED));
			obj.Add(MISSIONID, new JSONValue(missionid));
			// A mission failure carries the caller's reason text next to the mission id, under the
			// same key that VCAward uses.
			obj.Add(REASON, new JSONValue(reason));
			PlatformHelper.call(FLINFO, obj);
		}
	}
}
