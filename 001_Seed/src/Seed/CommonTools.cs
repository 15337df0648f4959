/*
 * Static helper class for the game client's UI and session code. Most methods are stateless
 * lookups: they turn career, quality, item-type and resource codes into sprite names, localized
 * text (via App.game.multiLangMgr) or owned amounts (via App.game.localUserData and BagMgr),
 * reading the generated s_*_info tables. Text helpers validate names, strip color tags and mask
 * banned words. TextFilter runs the filter table first and then TextInputCorrection, and
 * IsFiltered is built on TextFilter. The only state the class owns is the cached quality level
 * g_Qulity, which GetQulity fills lazily and SetQuality overwrites. The particle and lighting
 * helpers depend on that level and on the "GUI" layer used by createRoleModel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;
using System.Text.RegularExpressions;

namespace Seed
{
	internal class CommonTools
	{
		/// <summary>
		/// Cached graphics quality. The value nul means "not decided yet": GetQulity fills it from
		/// device memory on its first call, and SetQuality replaces it at any time. Calling
		/// SetQuality(0) stores nul again, so the next GetQulity call recomputes it.
		/// </summary>
		private static SysQulityE g_Qulity = SysQulityE.nul;
		public static GameObject s_hintObj;

		/// <summary>
		/// Color markup strings are a six-digit hex code in square brackets, opened by one of these
		/// fields and closed by multiLanguageColor_end. This is the same form that
		/// RemoveStringColor strips out.
		/// </summary>
		public static string multiLanguageColor_red = "[ff2800]";
		public static string multiLanguageColor_bagBrown = "[341a0b]";
		public static string multiLanguageColor_bagGreen = "[32CD32]";
		public static string multiLanguageColor_grey = "[808080]";
		public static string color_blue = "[33CCFF]";
		public static string multiLanguageColor_end = "[-]";

		public static string task_red = "[FF0000]";
		public static string task_green = "[93DB70]";

		#region string
		/// <summary>
		/// 职业的头像
		/// </summary>
		/// <param name="career">Career.</param>
		public static string GetHeadIcon(int career)
		{
			// The mapping is not the identity. Career 1 gives character_2 and 2 gives character_1,
			// while 3 and 4 are swapped the other way (3 gives character_4). Any other career
			// returns an empty string. GetCareerName and GetHeadGrayIcon use the same mapping, so
			// change all three together.
			string headIcon = string.Empty;
			if (career == 1) {
				headIcon = "character_2";
			} else if (career == 2) {
				headIcon = "character_1";
			} else if (career == 4) {
				headIcon = "character_3";
			} else if (career == 3) {
				headIcon = "character_4";
			}

			return headIcon;
		}
		public static string GetCareerName (int career)
		{
			string strCareer = string.Empty;
			if (career == 1) {
				strCareer="career_1";
			} else if (career == 2) {
				strCareer="career_2";
			} else if (career == 4) {
				strCareer="career_3";
			} else if (career == 3) {
				strCareer="career_4";
			}
			// A career outside 1 to 4 leaves the key empty, and that empty key is what gets passed
			// to GetText.
			return App.game.multiLangMgr.GetText(strCareer);
		}

		/// <summary>
		/// 灰色职业头像
		/// </summary>
		/// <returns>The head icon.</returns>
		/// <param name="career">Career.</param>
		public static string GetHeadGrayIcon(int career) {
			string headGrayIcon = string.Empty;
			if (career == 1) {
				headGrayIcon = "character_2_gray";
			} else if (career == 2) {
				headGrayIcon = "character_1_gray";
			} else if (career == 4) {
				headGrayIcon = "character_3_gray";
			} else if (career == 3) {
				headGrayIcon = "character_4_gray";
			}
			
			return headGrayIcon;
		}

		/// <summary>
		/// 除掉[ffffff]，这种颜色的字符串
		/// </summary>
		/// <param name="strIn">String in.</param>
		public static string RemoveStringColor(string strIn)
		{
			string result = strIn;
			// Removes opening tags made of '[' plus exactly six characters drawn from a-g or 0-9,
			// ignoring case, plus ']'. The second pattern then removes every "[-]" closer. For
			// example "[ff2800]Hit[-] ok" becomes "Hit ok". Brackets holding any other length or
			// characters are left in place.
			result = Regex.Replace(result, @"\[([a-g]|[0-9]){6}\]", string.Empty, RegexOptions.IgnoreCase);
			result = Regex.Replace(result, @"\[-\]", string.Empty);
			
			return result;
		}

		/// <summary>
		/// 验证角色名称非法性
		/// </summary>
		/// <returns><c>true</c>, if is legal was named, <c>false</c> otherwise.</returns>
		/// <param name="name">Name.</param>
		public static bool NameIsLegal(string name) {

			// A null name throws here when foreach reads it. An empty name skips every check below
			// and ends as legal, because the regex leaves nothing behind.
			foreach(char c in name) {
				if (string.IsNullOrEmpty(c.ToString())) {
					return false;
				}
			}
			 
			string strUnicode = StringToUnicode(name);
			if (strUnicode.Contains("//u3000")) {
				return false;
			}

			string remainRe = Regex.Replace(name, @"[a-z]|[0-9]|[A-Z]|[\u4e00-\u9fa5]|[\uac00-\ud7ff]|[\u0800-\u4e00]|[\uff10-\uff19]|[\uff21-\uff3a]|[\uff41-\uff5a]|[\u3040-\u309f]|[\u30a0-\u30ff]", "");
			if (string.IsNullOrEmpty(remainRe)) {
				return true;
			}

			return false;
		}

		public static string TextInputCorrection(string str)
		{
			// A negated character class: every UTF-16 unit not listed is replaced by one '*'. The
			// verbatim pattern spans several lines, so the newlines, spaces and tabs inside it are
			// members of the class and are kept, and '|' is a literal member too. An emoji is
			// stored as two surrogate units outside every listed range, so it becomes "**".
			string adjustStr = Regex.Replace(str, @"[^~|`|!|@|#|$|%|\^|&|*|(|)|_|\-|=|+
                                            |{|}|\[|\]|\||\\
                                            |;|:|'|\x22
                                            |<|>|?|,|.|/
                                            |~|·|！|@|#|￥|%|…|&|*|（|）|—|-|+|=
                                            |{|}|||【|】|、
                                            |；|‘|：|“
                                            |《|》|？|，|。|、
                                            |0-9|a-z|A-Z|\u4e00-\u9fa5|\uac00-\ud7ff|\u0800-\u4e00|\uff10-\uff19
											|\uff21-\uff3a|\uff41-\uff5a|\u3040-\u309f|\u30a0-\u30ff
                                            ]", "*");
			return adjustStr;
		}

		/// <summary>
		/// 字符串转unicode编码
		/// </summary>
		/// <param name="s">字符串</param>
		/// <returns>返回转换后字符串</returns>
		public static string StringToUnicode(string s) {
			// Each char is encoded on its own as UTF-16 little-endian, and the high byte is
			// printed first. For example "A" gives bytes 41 00 and is written as "//u0041". The
			// result is always six characters per input char, and an empty input gives an empty
			// string.
			char[] charbuffers = s.ToCharArray();
			byte[] buffer;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 0; i < charbuffers.Length; i++) {
				buffer = System.Text.Encoding.Unicode.GetBytes(charbuffers[i].ToString());
				sb.Append(string.Format("//u{0:X2}{1:X2}", buffer[1], buffer[0]));
			}

			return sb.ToString();
		}

		/// <summary>
		/// 返回村庄
		/// </summary>
		public static void ReturnToVillage(int ShowOtherFrame = 0)
		{
			// The target city comes from the scene manager's last NPC map id. A missing city row
			// makes cityInfo null, and the next line then throws.
			s_city_info.s_city_info_data cityInfo = s_city_info.GetDataById(App.game.sceneMgr.SceneLastNpcMapId);
			// ShowOtherFrame is copied onto the new state before enterScene, so the state already
			// carries the flag when the scene manager receives it.
			NpcSceneState State = new NpcSceneState(cityInfo.id, cityInfo.scene, App.game.sceneMgr);
			State.ShowOtherFrame = ShowOtherFrame;
			App.game.sceneMgr.enterScene(State);
		}

		/// <summary>
		/// 公聊 自己说的话
		/// </summary>
		/// <returns>The sentence message owner sentence.</returns>
		/// <param name="message">Message.</param>
		public static string OrganizeMessageOwnerSentence(string message)
		{
			string sentence = string.Empty;
			// The localized "chat_owner" label is wrapped in one color tag and closed with [-]. A
			// second color tag then covers the colon and the message text.
			sentence = "[fff26e]" + App.game.multiLangMgr.GetText("chat_owner") + "[-][c8c8c8]:" + message;
			return sentence;
		}

		/// <summary>
		/// 聊天别人说的话
		/// </summary>
		/// <returns>The sentence message user sentence.</returns>
		/// <param name="name">Name.</param>
		/// <param name="message">Message.</param>
		public static string OrganizeMessageUserSentence(string name, string message)
		{
			string sentence = string.Empty;
			// Same layout as OrganizeMessageOwnerSentence, with the speaker's name in place of the
			// localized owner label and a different label color.
			sentence = "[5186f3]" + name + "[-][c8c8c8]:" + message;
			return sentence;
		}

		/// <summary>
		/// 好友数量上限
		/// </summary>
		/// <returns>The number limit.</returns>
		/// <param name="level">Level.</param>
		public static int FriendsNumberLimit(int level)
		{
			// The division is done in float, so rounding up applies to fractions. Level 7 gives
			// 7/3 = 2.33, which rounds up to 3, for a limit of 23. Level 0 gives 20, and level 3
			// gives 21.
			return (int)(20 + Math.Ceiling((double)(level / 3f)));  
		}

		/// <summary>
		/// 触发ActorBloodFrame 添加 伤害 飘血功能
		/// </summary>
		/// <param name="targetObj">Target object.</param>
		/// <param name="upDis">Up dis.</param>
		/// <param name="damage">Damage.</param>
		public static void AddDamageNumber(long netId, GameObject parent, string damage, int type, bool effect = false)
		{
			// When no ActorBloodFrame instance exists, the damage number is silently dropped.
			if (ActorBloodFrame.Instance != null) {
				ActorBloodFrame.Instance.AddDamage(netId, damage, parent, type, effect);
			}
		}

		/// <summary>
		/// PVE战斗条件
		/// </summary>
		/// <returns><c>true</c>, if condition was pvped, <c>false</c> otherwise.</returns>
		public static bool PVEFightCondition(int mapID)
		{
			// A mapID with no row gives null here, and the next line then throws.
			s_pve_info.s_pve_info_data pveData = s_pve_info.GetDataById(mapID);

			//如果玩家等级不足，则无法挑战该副本
			if (pveData.requiredLevel > App.game.localUserData.Level) {
				return false;
			}
			//如果前置副本未通过，则无法挑战该副本
			if (pveData.type <= 3 && pveData.requiredMapId > 0) {
				if (!App.game.localUserData.SinglePveData.Dec_Maplist.ContainsKey(pveData.requiredMapId)) {
					return false;
				}
				SinglePVEUserData.MapIndex ix = App.game.localUserData.SinglePveData.Dec_Maplist[pveData.requiredMapId];
				if (App.game.localUserData.SinglePveData.SingleMapInfo[ix.HeadMapId].ordinary_maplist[pveData.requiredMapId].stars <= 0) {
					return false;
				}
			}


			// Even when level and prerequisite pass, no PVE map can be entered until the main task
			// id reaches 5.
			if (TaskMgr.Instance.getMainTaskID() < 5) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// 主线任务不在可打副本范围内
		/// </summary>
		/// <returns><c>true</c>, if join target map was caned, <c>false</c> otherwise.</returns>
		/// <param name="mapID">Map I.</param>
		public static bool CanJoinTargetMap(int mapID)
		{
			// 10000 is the fallback limit, used when there is no main task or the task reports no
			// target map (0).
			int targetMapID = 10000;

			TaskInfo t = TaskMgr.Instance.getMainTask();

			if (t != null)
			{
				if ( TaskMgr.Instance.getTargetMapID(t) != 0 ) {
					targetMapID = TaskMgr.Instance.getTargetMapID(t);
				}

				//返回村庄即可继续主线
				if (t.state < TaskInfo.TaskState.COMPLETE) {
					// While the main task is not yet COMPLETE, its own target map is excluded. For
					// example, a target of 10005 lowers the limit to 10004, so mapID 10005 returns
					// false and 10004 returns true.
					targetMapID --; 
				}
			}

			//不能创建目标副本
			if (targetMapID >= mapID) {
				return true;
			}

			return false;
		}


		/// <summary>
		/// 获取两个物体之间的距离。
		/// </summary>
		/// <returns>The of two object.</returns>
		/// <param name="object1">Object1.</param>
		/// <param name="object2">Object2.</param>
		public static double DistanceOfTwoObject(GameObject object1, GameObject object2, bool needSqrt = true)
		{
			var deltaDistance = object1.transform.position - object2.transform.position;
			// The float components are summed as double. Leaving out the square root (needSqrt
			// false) gives the squared distance, which sorts in the same order as the real
			// distance.
			double sqrDistanceComponent = deltaDistance.x * deltaDistance.x + deltaDistance.y * deltaDistance.y + deltaDistance.z * deltaDistance.z;
			if (needSqrt) {
				return (Math.Sqrt(sqrDistanceComponent));
			}else{
				return sqrDistanceComponent;
			}
		}

		/// <summary>
		/// 根据向量方向，缩放该向量的xy分量，最大不超过之前的xy分量，并保持方向不变
		/// </summary>
		/// <returns>The and scale vector2.</returns>
		/// <param name="origin">Origin.</param>
		/// <param name="MaxValue">Max value.</param>
		public static Vector2 ScaleVector2(Vector2 origin, float MaxValue)
		{
			// Only shrinks the vector. If the larger magnitude is already within MaxValue, scale
			// stays 1 and origin comes back unchanged. The result is always origin times a single
			// factor, so its direction is kept.
			Vector2 result = Vector2.zero;
			float x = origin.x;
			float y = origin.y;

			float scale = 1;
			if (Math.Abs(x) > Math.Abs(y)) {
				if (Math.Abs(x) > MaxValue) {
					// Both components are multiplied by the ratio that brings the larger magnitude
					// to MaxValue. For example (10, 4) with a maximum of
					// 5 gives (5, 2). When both magnitudes are equal, the y branch is used.
					scale = MaxValue / Math.Abs(x);
					x = MaxValue * x / Math.Abs(x);
				}
			} else {
				if (Math.Abs(y) > MaxValue) {
					scale = MaxValue / Math.Abs(y);
					y = MaxValue * y / Math.Abs(y);
				}
			}

			result = new Vector2(origin.x * scale, origin.y * scale);
			return result;
		}

		/// <summary>
		/// 数字格式化
		/// </summary>
		/// <returns>The format.</returns>
		/// <param name="num">Number.</param>
		public static string NumberFormat(int num)
		{
			// Widens to long and shares the long overload's formatting.
			return NumberFormat((long)num);
		}
		/// <summary>
		/// 数字格式化
		/// </summary>
		/// <returns>The format.</returns>
		/// <param name="num">Number.</param>
		public static string NumberFormat(long num)
		{
			// A plain ToString with no digit grouping, so 1234567 prints as "1234567".
			return num.ToString();
		}

		/// <summary>
		/// 格式化MISS/暴击的数值 描述：万分比转换为显示百分比
		/// </summary>
		/// <returns>The damage persent.</returns>
		/// <param name="damage">Damage.</param>
		public static string FormatDamagePersent(int damage)
		{
			// The value is in ten-thousandths and is shown as a percent without the sign. For
			// example 1550 gives "15.5" and 2500 gives "25".
			return (damage / 100f).ToString();
		}
		/// <summary>
		/// Items the type icon.
		/// </summary>
		/// <returns>The type icon.</returns>
		/// <param name="item">Item.</param>
		/// <param name="itemID">Item I.</param>
		public static string ItemTypeIcon(lib.ItemType item, int itemId = 0)
		{
			string icon = string.Empty;
			switch (item)
			{
			case lib.ItemType.Gold: // 1 铜钱
			case lib.ItemType.BlueDiamond: // 2 信用点
			case lib.ItemType.RedDiamond: // 3 黑钻
			case lib.ItemType.Stamina: // 7 体力
			case lib.ItemType.Honor: // 8 声望
			case lib.ItemType.PetSoul: // 9 魂玉
			case lib.ItemType.WordsSoul: // 11 魂晶
			case lib.ItemType.CrossExperience: // 14 远征经验
			case lib.ItemType.compettionPoint: // 15 竞技经验
			case lib.ItemType.Spar: // 16 小妖果
				// Takes the first resources row whose type column equals the enum's integer value.
				// If the table has no such row, indexing [0] throws.
				List<s_resources_info.s_resources_info_data> iconList = s_resources_info.GetDataByQuery(new string[1] { "type" }, new string[1] { "==" }, new string[1] { ((int)item).ToString() });
				icon = iconList[0].icon;
				break;

			case lib.ItemType.CardMaterial: // 6 材料
				icon = string.Empty;
				break;

			case lib.ItemType.Goods: // 5 道具是根据id获取道具表里的相关信息
				// For Goods the icon comes from the item table keyed by itemId, so the caller must
				// pass a real item id. A missing row throws on the next line.
				s_item_info.s_item_info_data itemData = s_item_info.GetDataById(itemId); // 根据ResID
				icon = itemData.icon;
				break;

			default:

				break;
			}
			return icon;
		}

		/// <summary>
		/// 根据类型和相关的id  获取拥有量
		/// </summary>
		/// <returns>The resource number.</returns>
		/// <param name="type">Type.</param>
		/// <param name="itemID">Item I.</param>
		public static int GetResNum(int type, int itemId = 0)
		{
			// The codes match those of lib.ItemType used in ItemTypeIcon. Any code not listed,
			// including 1, 14 and 16, returns 0. Code 5 is the only one that reads itemId, which
			// it uses as a bag lookup key.
			switch (type)
			{
			case 2:// 信用点 金币
				return (int)App.game.localUserData.Coin;
			case 3:// 钻石
				return (int)App.game.localUserData.Diaminds_Blue;
			case 5:			// 道具        
				return BagMgr.Instance.GetItemNumById(itemId);
			case 7:			// 体力值        
				return App.game.localUserData.Essence;
			case 8:			// 声望        
				return (int)App.game.localUserData.Denounce;
			case 9:			// 魂玉        
				return App.game.localUserData.PetSoul;
			case 11:			// 魂晶        
				return App.game.localUserData.WordsSoul;
			case 15:			// 远征经验        
				return App.game.localUserData.CrossExperience;

			case 23://当前世界BOSS体力值
				return App.game.localUserData.WorldBossStamina;
			case 24://当前世界一人副本体力值
				return App.game.localUserData.singleSamsaraStamina;
			case 25://当前世界多人副本体力值
				return App.game.localUserData.multiSamsaraStamina;
			case 28://活动体力值
				return App.game.localUserData.activityStamina;
			}
			return 0;
		}
		/// <summary>
		/// 格局资源类的大类型，和小类型取数量,非道具除外
		/// </summary>
		/// <returns>The resource number by mountainEnd type.</returns>
		/// <param name="bigType">Big type.</param>
		/// <param name="samllType">Samll type.</param>
		public static int GetResNumByType(int bigType, int samllType)
		{
			// bigType 5 treats samllType as an item id for the bag. bigType 17 treats samllType as
			// a resource code from the subset GetResNum also knows, without the stamina codes 23
			// to 28. Every other combination returns 0.
			if (bigType == 5) {
				return BagMgr.Instance.GetItemNumById(samllType);
			} else if (bigType == 17) {
				switch (samllType) {
				case 2:			// 信用点 金币
					return (int)App.game.localUserData.Coin;
				case 3:			// 钻石
					return (int)App.game.localUserData.Diaminds_Blue;
				case 7:			// 体力值        
					return App.game.localUserData.Essence;
				case 8:			// 声望        
					return (int)App.game.localUserData.Denounce;
				case 9:			// 魂玉        
					return App.game.localUserData.PetSoul;
				case 11:			// 魂晶        
					return App.game.localUserData.WordsSoul;
				case 15:			// 远征经验        
					return App.game.localUserData.CrossExperience;
				}
			}

			return 0;

		}

		/// <summary>
		/// 圆形外框(单人 buff containT：circle outer frame ) 颜色根据品质
		/// </summary>
		/// <returns>The circle res by quality.</returns>
		/// <param name="quality">Quality.</param>
		public static string GetCircleResByQuality(int quality)
		{
			string circle = string.Empty;
			// The integer is cast straight to EquipQuality_E. A value with no case, including one
			// outside the enum, returns an empty string.
			switch ((EquipmentCommon.EquipQuality_E)quality)
			{
			case EquipmentCommon.EquipQuality_E.normal:
				circle = "zhuangbei_kuang_normal";
				break;
			case EquipmentCommon.EquipQuality_E.green:
				circle = "zhuangbei_kuang_green";
				break;
			case EquipmentCommon.EquipQuality_E.blue:
				circle = "zhuangbei_kuang_blue";
				break;
			case EquipmentCommon.EquipQuality_E.purple:
				circle = "zhuangbei_kuang_purple";
				break;
			case EquipmentCommon.EquipQuality_E.orange:
				circle = "zhuangbei_kuang_orange";
				break;
			case EquipmentCommon.EquipQuality_E.yellow:
				circle = "zhuangbei_kuang_yellow";
				break;
			default:
				break;
			}
			return circle;
		}

		/// <summary>
		/// 道具背景框 通过品种获取品级
		/// </summary>
		/// <returns>The item quality bg.</returns>
		/// <param name="type">Type.</param>
		public static string GetItemQualityBg(int quality)
		{
			string bg = string.Empty;
			// Unlike GetCircleResByQuality, an unknown quality falls back to box1_bg, so this
			// method never returns empty.
			switch ((EquipmentCommon.EquipQuality_E)quality)
			{
			case EquipmentCommon.EquipQuality_E.normal:
				bg = "box1_bg";
				break;
			case EquipmentCommon.EquipQuality_E.green:
				bg = "box2_bg";
				break;
			case EquipmentCommon.EquipQuality_E.blue:
				bg = "box3_bg";
				break;
			case EquipmentCommon.EquipQuality_E.purple:
				bg = "box4_bg";
				break;
			case EquipmentCommon.EquipQuality_E.orange:
				bg = "box5_bg";
				break;
			case EquipmentCommon.EquipQuality_E.yellow:
				bg = "box6_bg";
				break;

			default:
				bg = "box1_bg";
				break;
			}
			return bg;
		}

		/// <summary>
		/// 奖励等空格子的时候用这个背景
		/// </summary>
		/// <returns>The item empty bg.</returns>
		public static string GetItemEmptyBg()
		{
			string bg = "box1_bg_blank";
			return bg;
		}

		/// <summary>
		/// 获取道具品级 依据道具id
		/// </summary>
		/// <returns>The package quality.</returns>
		/// <param name="itemID">Item I.</param>
		/// <param name="itemType">Item type.</param>
		public static int GetPackageQuality(int itemId, int itemType = (int)ItemInstance.type.item)
		{
			// Only positive ids of the item, consumable or SKILL_STONE types are looked up. All
			// other inputs return quality 0.
			if (itemId > 0) {
				if (itemType == (int)ItemInstance.type.item || itemType == (int)ItemInstance.type.consumable || itemType == (int)ItemInstance.type.SKILL_STONE) {
					Debuger.Log ("--------------------->GetPackageQuality : " + itemId);
					if (s_item_info.GetDataById (itemId) == null) {
						Debuger.Log ("------------------> not exist " + itemId);
						return 0;
					}
					// Logs when the row is missing and returns 0; otherwise reads .quality from
					// it.
					return s_item_info.GetDataById (itemId).quality;
				}
			}
			return 0;
		}
		/// <summary>
		/// 获取道具品级背景框 
		/// </summary>
		/// <returns>The package quality bg.</returns>
		/// <param name="itemID">Item I.</param>
		/// <param name="itemType">Item type.</param>
		public static string GetPackageQualityBg(int itemId, int itemType = (int)ItemInstance.type.item)
		{
			// Starts from the normal-quality frame, so missing rows, non-positive ids and other
			// types all end with box1_bg.
			string bg = "box1_bg";
			if (itemId > 0) {
				if (itemType == (int)ItemInstance.type.item || itemType == (int)ItemInstance.type.consumable || itemType == (int)ItemInstance.type.SKILL_STONE) {
					Debuger.Log ("--------------------->GetPackageQualityBg : " + itemId);
					if (s_item_info.GetDataById (itemId) == null) {
						Debuger.Log ("------------------> not exist " + itemId);
					} else {
						bg = CommonTools.GetItemQualityBg (s_item_info.GetDataById (itemId).quality);
					}
				}
			}
			return bg;
		}

		/// <summary>
		/// 获取道具稀有外框 依据道具id
		/// </summary>
		/// <returns>The package rare bg.</returns>
		/// <param name="itemID">Item I.</param>
		/// <param name="itemType">Item type.</param>
		public static string GetPackageRareBg(int itemId, int itemType = (int)ItemInstance.type.item)
		{
			string bg = string.Empty;
			if (itemId > 0) {
				// Only the item type is accepted here; consumables and skill stones get an empty
				// string. The name is the quality number appended to "icon_rare", so quality 4
				// gives "icon_rare4".
				if (itemType == (int)ItemInstance.type.item) {
					if (s_item_info.GetDataById (itemId) != null) {
						bg = "icon_rare" + s_item_info.GetDataById (itemId).quality;
					}
				}
			}
			return bg;
		}

		/// <summary>
		/// 获取服务器的状态texture
		/// </summary>
		/// <returns>The server status texture.</returns>
		/// <param name="Maintain">Maintain.</param>
		public static string GetServerMaintainTexture(int Maintain)
		{
			string texture = string.Empty;
			// Status codes 1 to 4 map to dot sprites in an order that is not numeric. Code 5 and
			// any unknown code return an empty string.
			switch (Maintain)
			{
			case 1://新
				texture = "dot_2";
				break;
			case 2://良好
				texture = "dot_1";
				break;
			case 3://繁忙
				texture = "dot_4";
				break;
			case 4://拥挤
				texture = "dot_3";
				break;
			case 5:		//维护
				break;

			}
			return texture;
		}

		/// <summary>
		/// 获取服务器状态名称 用于非websocket登录的props
		/// </summary>
		/// <returns>The server status name.</returns>
		/// <param name="Status">Status.</param>
		public static string GetServerStatusName(int Status )
		{
			string name = string.Empty;
			// Only statuses 1 and 3 produce text (numeric text ids). Statuses 0, 2 and any other
			// value return an empty string.
			switch (Status)
			{
			case 0:		//维护
				break;
			case 1:		//火爆
				name = App.game.multiLangMgr.GetText(11116);
				break;
			case 2:		//维护
				break;
			case 3:		//维护
				name = App.game.multiLangMgr.GetText(11115);
				break;
			}
			return name;
		}

		/// <summary>
		/// 获取联赛等级的icon
		/// </summary>
		/// <returns>The league icon.</returns>
		/// <param name="integral">Integral.</param>
		public static s_league_info.s_league_info_data GetLeagueInfo(int leagueNum)
		{
			// Finds rows whose [integralMin, integralMax] range contains leagueNum, with both ends
			// inclusive. If ranges overlap, the first returned row wins.
			List<s_league_info.s_league_info_data> ownerList = s_league_info.GetDataByQuery(new string[2] { "integralMin", "integralMax" }, new string[2] { "<=", ">=" }, new string[2] { leagueNum.ToString(), leagueNum.ToString() });
			if (ownerList.Count == 0) {
				// With no match, it falls back to the row whose id equals the row count. That is
				// the last row when ids run from 1 without gaps.
				s_league_info.s_league_info_data maxData = s_league_info.GetDataById (s_league_info.GetDataCount ());
				return maxData;
			}
			return ownerList[0];
		}
		/// <summary>
		/// 获取lg图标
		/// </summary>
		/// <returns>The league icon.</returns>
		/// <param name="leagueNum">League number.</param>
		public static string GetLeagueIcon(int leagueNum)
		{
			string icon = GetLeagueInfo(leagueNum).icon;
			return icon;
		}

		/// <summary>
		/// 猎赏联赛排行榜 获取奖励的数量
		/// </summary>
		/// <returns>The wanted list reward number.</returns>
		/// <param name="leagueNum">League number.</param>
		public static int GetWantedListRewardNum(int leagueNum)
		{
			// Same range lookup as GetLeagueInfo, on the reward table's rank columns, with the
			// same fallback to the row whose id equals the table count.
			List<s_wanted_reward_info.s_wanted_reward_info_data> ownerList = s_wanted_reward_info.GetDataByQuery(new string[2] { "rank_range_min", "rank_range_max" }, new string[2] { "<=", ">=" }, new string[2] { leagueNum.ToString(), leagueNum.ToString() });
			if (ownerList.Count == 0) {
				s_wanted_reward_info.s_wanted_reward_info_data maxData = s_wanted_reward_info.GetDataById (s_wanted_reward_info.GetDataCount ());
				return maxData.reward;
			}
			return ownerList[0].reward;
		}


		/// <summary>
		/// UI格式化 分秒00
		/// </summary>
		/// <returns>The format.</returns>
		/// <param name="t">T.</param>
		private static string UIFormatTimeZero(int t)
		{
			// Pads single digits to two characters, so 5 gives "05" and 12 gives "12".
			if (t < 10) {
				return "0" + t.ToString();
			}
			return t.ToString();
		}
		/// <summary>
		/// 把时间戳格式化
		/// </summary>
		/// <returns>The format.</returns>
		/// <param name="t">T.</param>
		public static string UIFormatTime(int t1, int t2, int t3, int t4)
		{
			// Builds a "start-end" clock range from four numbers. For example (9, 5, 18, 30) gives
			// "09:05-18:30".
			string time = UIFormatTimeZero(t1) + ":" + UIFormatTimeZero(t2) + "-" + UIFormatTimeZero(t3) + ":" + UIFormatTimeZero(t4);
			return time;
		}

		/// <summary>
		/// 时间格式化
		/// </summary>
		/// <returns>The time.</returns>
		/// <param name="t">T.</param>
		public static string FormatTime(int t)//单位：秒
		{
			// Zero or negative seconds give an empty string rather than "00:00".
			if (t > 0)
			{
				// For example 3725 seconds gives 1 hour, leaving 125 seconds, which is 2 minutes
				// and 5 seconds, printed as "01:02:05". Input 125 gives "02:05", because the hour
				// part is left out when it is 0. 100 hours or more prints every digit.
				int hour = (int)(t / 3600);
				t = t - hour * 3600;
				int minute = (int)(t / 60);
				int second = t%60;
				
				string hourStr = string.Empty;
				if (hour < 10) {
					hourStr = "0" + hour.ToString();
				} else {
					hourStr = hour.ToString();
				}
				
				string minuteStr = string.Empty;
				if (minute < 10) {
					minuteStr = "0" + minute.ToString();
				} else {
					minuteStr = minute.ToString();
				}
				
				string secondStr = string.Empty;
				if (second < 10) {
					secondStr = "0" + second.ToString();
				} else {
					secondStr = second.ToString();
				}
				
				if (hour>0) {
					return hourStr + ":" + minuteStr + ":" + secondStr;
				}
				return minuteStr + ":" + secondStr;
			}
			return string.Empty;
		}
		/// <summary>
		/// 根据数字格式化Str字符串
		/// </summary>
		/// <returns>The format.</returns>
		/// <param name="num">Number.</param>
		public static string StrNumFormNum(int num)
		{
			string numStr = string.Empty;
			// Only 0 to 10 have text keys; any other number returns an empty string.
			switch (num)
			{
			case 0:
				numStr = App.game.multiLangMgr.GetText("zero");
				break;
			case 1:
				numStr = App.game.multiLangMgr.GetText("one");
				break;
			case 2:
				numStr = App.game.multiLangMgr.GetText("two");
				break;
			case 3:
				numStr = App.game.multiLangMgr.GetText("three");
				break;
			case 4:
				numStr = App.game.multiLangMgr.GetText("four");
				break;
			case 5:
				numStr = App.game.multiLangMgr.GetText("five");
				break;
			case 6:
				numStr = App.game.multiLangMgr.GetText("six");
				break;
			case 7:
				numStr = App.game.multiLangMgr.GetText("seven");
				break;
			case 8:
				numStr = App.game.multiLangMgr.GetText("eight");
				break;
			case 9:
				numStr = App.game.multiLangMgr.GetText("nine");
				break;
			case 10:
				numStr = App.game.multiLangMgr.GetText("ten");
				break;
			default:
				break;
			}
			return numStr;
		}
		#endregion
		

		/// <summary>
		/// Creates the role model.
		/// </summary>
		/// <returns>The role model.</returns>
		/// <param name="fashionChest">Fashion chest.</param>
		/// <param name="fashionWeapon">Fashion weapon.</param>
		/// <param name="career">Career.</param>
		/// <param name="baseModel">Base model.</param>
		/// <param name="Head">Head.</param>
		/// <param name="Chest">Chest.</param>
		/// <param name="Ring">Ring.</param>
		/// <param name="Shoes">Shoes.</param>
		/// <param name="Necklace">Necklace.</param>
		/// <param name="Weapon">Weapon.</param>
		/// <param name="weaponType">Weapon type.</param>
		public static Model createRoleModel(int fashionChest,int fashionWeapon,int career,string baseModel, int Head, int Chest ,int Ring, int Shoes , int Necklace, int Weapon,int weaponType,int wingID)
		{
			Model bussinessModel = null;
			
			// Every equipment id passed in must have an item row, because the mesh is read without
			// a null check. Necklace gets no mesh here and is only used below for effects.
			string headId = s_item_info.GetDataById(Head).mesh;
			string cheastId = s_item_info.GetDataById(Chest).mesh;
			string ringId = s_item_info.GetDataById(Ring).mesh;
			string shoesId = s_item_info.GetDataById(Shoes).mesh;
			string weapon = s_item_info.GetDataById(Weapon).mesh;
			// -1 means "no fashion item". Any other value replaces the chest or weapon mesh with
			// the fashion item's mesh.
			bool isFashionChest = fashionChest != -1 ? true : false;
			bool isFashionWeapon = fashionWeapon != -1 ? true : false;
			if( isFashionChest){
				cheastId = s_item_info.GetDataById(fashionChest).mesh;
			}
			if(isFashionWeapon){
			     weapon = s_item_info.GetDataById(fashionWeapon).mesh;
			  }
			
			//生成装备模型，根据是否显示时装。
			bussinessModel = !isFashionChest ? ModelFact.CreateAvatarModel(baseModel, headId, cheastId, ringId, shoesId , weapon,weaponType)
				 : ModelFact.CreateFashionAvatarModel(baseModel, cheastId, weapon,weaponType);
			
			
			
			// The wing is attached only when the wing id has a row.
			s_wing_info.s_wing_info_data wings = s_wing_info.GetDataById(wingID);
			if (wings != null)
			{
				ModelFact.CreateWing(wings.model_id, bussinessModel, career);
				
			}
				
			// Only the first SkinnedMeshRenderer found gets the preview shader, whereas every
			// MeshRenderer below gets it. Reading .material gives each renderer its own material
			// instance, so shared materials are not changed.
			SkinnedMeshRenderer render = bussinessModel.baseModel.GetComponentInChildren<SkinnedMeshRenderer>();
			if (null != render)
			{
				render.material.shader = Shader.Find("Seed/chooseCharacter");
			}
			
			MeshRenderer[] meshrender = bussinessModel.baseModel.GetComponentsInChildren<MeshRenderer>();
			for (int i = 0; i < meshrender.Length; i++)
			{
				meshrender[i].material.shader = Shader.Find("Seed/chooseCharacter");
			}
			
			// The root must carry an Animation component with a "breath" clip. Otherwise this line
			// throws or plays nothing.
			bussinessModel.baseModel.GetComponent<Animation>().wrapMode = WrapMode.Loop;
			bussinessModel.baseModel.GetComponent<Animation>().CrossFade("breath");
			
			//是时装，就不显示特效。
			if (!isFashionChest){
				 ModelFact.CreateRoleEffect(Necklace, Head, Weapon, Chest, Ring, Shoes, career, bussinessModel, true, false);
			}
			if (!isFashionWeapon){
				ModelFact.CreateWeaponEffect(Weapon, bussinessModel, true);
			}
			
			// The layer is set last so that the wing and effect objects created above also move to
			// "GUI", including inactive children (true). This keeps them visible to the GUI-layer
			// lights that CreateLights adds.
			int layer = LayerMask.NameToLayer("GUI");
			bussinessModel.baseModel.layer = layer;
			Transform[] layerObj = bussinessModel.baseModel.GetComponentsInChildren<Transform>(true);
			foreach (Transform trans in layerObj)
			{
				trans.gameObject.layer = layer;
			}
			
			return bussinessModel;
		}
		/// <summary>
		/// 道具是否是装备
		/// </summary>
		public static bool GetDropItemIsEquip(int type, int id = 0)
		{
			// The equipment type is always treated as equipment. The item type needs an existing
			// row whose bigtype is EQUIPMENT or RELIC. Any other type returns false.
			if (type == (int)ItemInstance.type.equipment)
			{
				return true;
			}else if (type == (int)ItemInstance.type.item) {
				if ((s_item_info.GetDataById (id).bigtype == (int)BaseItemData.kind.EQUIPMENT) || (s_item_info.GetDataById (id).bigtype == (int)BaseItemData.kind.RELIC)){
					return true;
				}

			}
			return false;
		}
		/// <summary>
		/// 背包显示面板时的图标名称
		/// </summary>
		public static string GetPackageResIconName(int type, int id = 0)
		{
			string resIconName = String.Empty;
			// Item, consumable and skill-stone icons come from the item table with no null check.
			// Resource and LIVENESS types look up id in their own tables. Any other type uses the
			// type value itself as the resources row id, and id is ignored.
			if (type == (int)ItemInstance.type.item || type == (int)ItemInstance.type.consumable || type == (int)ItemInstance.type.SKILL_STONE)
			{
				resIconName = s_item_info.GetDataById(id).icon;
			}
			else if(type == (int)ItemInstance.type.resources)
			{
				s_resources_info.s_resources_info_data info = s_resources_info.GetDataById(id);
				if(info != null)
				{
					resIconName = info.icon;
				}
			}
			else if (type == (int)ItemInstance.type.LIVENESS)
			{
				s_jingling_info.s_jingling_info_data info = s_jingling_info.GetDataById(id);
				if(info != null)
				{
					resIconName = info.icon;
				}
			}
			else 
			{
				s_resources_info.s_resources_info_data info = s_resources_info.GetDataById(type);
				if(info != null)
				{
					resIconName = info.icon;
				}
			}
			return resIconName;
		}
		/// <summary>
		/// 面板名称
		/// </summary>
		public static string GetPackageResName(int type, int id = 0)
		{
			string resName = String.Empty;
			// Mirrors GetPackageResIconName branch for branch, returning the localized name
			// instead of the icon.
			if (type == (int)ItemInstance.type.item || type == (int)ItemInstance.type.consumable || type == (int)ItemInstance.type.SKILL_STONE)
			{
				resName = App.game.multiLangMgr.GetText(s_item_info.GetDataById(id).name);
			}
			else if(type == (int)ItemInstance.type.resources)
			{
				s_resources_info.s_resources_info_data info = s_resources_info.GetDataById(id);
				if(info != null)
				{
					resName = App.game.multiLangMgr.GetText(info.name);
				}
			}
			else if (type == (int)ItemInstance.type.LIVENESS)
			{
				s_jingling_info.s_jingling_info_data info = s_jingling_info.GetDataById(id);
				if(info != null)
				{
					resName = App.game.multiLangMgr.GetText(info.name);
				}
			}
			else
			{
				s_resources_info.s_resources_info_data info = s_resources_info.GetDataById(type);
				if(info != null)
				{
					resName = App.game.multiLangMgr.GetText(info.name);
				}
			}
			return resName;	
		}

		/// <summary>
		/// 装备类型名称 "头盔", "戒指","铠甲","鞋子","项链","武器","镶嵌","背部"
		/// </summary>
		/// <returns>The equip position name.</returns>
		/// <param name="itemId">Item identifier.</param>
		public static string GetEquipPositionName(int itemId)
		{
			string positionName = string.Empty;
			// A missing item row throws here. Otherwise the row's big and small types go to the
			// two-argument overload.
			s_item_info.s_item_info_data itemData = s_item_info.GetDataById (itemId);
			positionName = GetEquipPositionName (itemData.bigtype, itemData.smalltype);
			return positionName;
		}

		public static string GetEquipPositionName(int bigType, int smallType)
		{
			string positionName = string.Empty;
			//判断装备类型
			if (bigType == 1) {
				switch (smallType) {
				case 1:
					positionName = "weapon";
					break;
				case 2:
					positionName = "ring";
					break;
				case 3:
					positionName = "head";
					break;
				case 4:
					positionName = "chest";
					break;
				case 5:
					positionName = "shoes";
					break;
				case 6:
					positionName = "necklace";
					break;
						
				default:
					break;
				}
			} else if (bigType == 2) {
				switch (smallType) {
				case 1:
					positionName = "petweapon";
					break;
				case 2:
					positionName = "petring";
					break;
				case 3:
					positionName = "pethead";
					break;
				case 4:
					positionName = "petchest";
					break;
				case 5:
					positionName = "petshoes";
					break;
				case 6:
					positionName = "petnecklace";
					break;
				default:
					break;
				}
			}
			positionName = App.game.multiLangMgr.GetText (positionName);
			return positionName;
		}
		/// <summary>
		/// 装备的类型Icon
		/// </summary>
		/// <returns>The equip position icon.</returns>
		/// <param name="itemId">Item identifier.</param>
		public static string GetEquipPositionIcon(int itemId)
		{
			string icon = string.Empty;

			s_item_info.s_item_info_data itemData = s_item_info.GetDataById (itemId);
			icon = GetEquipPositionIcon (itemData.bigtype, itemData.smalltype);
			return icon;
		}

		public static string GetEquipPositionIcon(int bigType, int smallType)
		{
			string icon = string.Empty;
			//判断装备类型
			if (bigType == 1) {
				switch (smallType) {
				case 1:
					icon = "icon_equip2";
					break;
				case 2:
					icon = "icon_equip3";
					break;
				case 3:
					icon = "icon_equip4";
					break;
				case 4:
					icon = "icon_equip5";
					break;
				case 5:
					icon = "icon_equip6";
					break;
				case 6:
					icon = "icon_equip1";
					break;
				default:
					break;
				}
			} else if (bigType == 2) {
				switch (smallType) {
				case 1:
					icon = "icon_equip2";
					break;
				case 2:
					icon = "icon_equip3";
					break;
				case 3:
					icon = "icon_equip4";
					break;
				case 4:
					icon = "icon_equip5";
					break;
				case 5:
					icon = "icon_equip6";
					break;
				case 6:
					icon = "icon_equip1";
					break;
				default:
					break;
				}
			}
			
			return icon;
		}

		public static void ClearResources()
		{
			// Tears down in a fixed order: UI frames, the current scene (only if one is active),
			// the scene camera, then the network connection. After that it replaces the user data
			// with a fresh LocalUserData, clears the start flag and disables the resource pool.
			App.game.guiMgr.UnRegisterAllFrame();
			if (App.game.sceneMgr.State != null) {
				App.game.sceneMgr.leaveScene();
			}
			App.game.sceneMgr.sceneCamera.RemoveCamera ();
			App.game.netMgr.CloseServer();
			App.game.localUserData = new LocalUserData();
			App.game.gameStartFlow.getRoleFlow.isStartGame = false;
			App.game.resMgr.resPoolMgr.Enable = false;
		}

		public static void BackToGameLogin()
		{
			// ClearResources must run before the start flow is reset, so the flow restarts with no
			// live frames, scene or connection.
			CommonTools.ClearResources();
			
			App.game.gameStartFlow.Reset();
			App.game.safeMgr.deviceSpeed.EndToCheck();
		}

		public static void ReconnectToGame()
		{
			// A reconnect goes through the full return-to-login path rather than keeping any
			// session state.
			CommonTools.BackToGameLogin();
		}

		#region 文字表情等特殊符号的过滤
		/// <summary>
		/// 过滤器主要用于所的内容首先通过过滤器过滤掉屏蔽词
		/// 输入要过滤的串 返回过滤过的
		/// </summary>
		/// <returns>The filter.</returns>
		/// <param name="s">S.</param>
		public static string TextFilter(string s)
		{
			// 字符替换成特殊符号
			if (s_filter_info.getInstance().dataMap.Count == 0) {
				// Loads the filter table the first time it is found empty, so the first call pays
				// the loading cost.
				s_filter_info.LoadAllData ();
			}
			foreach (s_filter_info.s_filter_info_data i in s_filter_info.getInstance().dataMap.Values) {
				// Each banned word becomes as many asterisks as it has characters, so "xabcx" with
				// the filter "abc" gives "x***x". String.Replace is ordinal and case-sensitive.
				// Words are applied in dictionary order, and text already masked cannot match a
				// later word.
				s = s.Replace (i.filter, GetAsterisk(i.filter.Length));
			}
			// The masked text then goes through TextInputCorrection, so any disallowed characters
			// become '*' as well.
			return TextInputCorrection(s);
		}

		/// <summary>
		/// 根据文字的长度生成special的哪些星号
		/// </summary>
		/// <returns>The asterisk.</returns>
		/// <param name="num">Number.</param>
		private static string GetAsterisk( int num)
		{
			string str = string.Empty;
			// Builds num asterisks; zero or a negative num gives an empty string.
			for(int i = 0; i < num ; i++)
			{
				str += "*";
			}
			return str;
		}

		/// <summary>
		/// 是否过滤过
		/// </summary>
		/// <returns><c>true</c>, if filtered was ised, <c>false</c> otherwise.</returns>
		/// <param name="s">S.</param>
		public static bool IsFiltered(string s)
		{
			string filtered = TextFilter (s);
			// Reports true whenever TextFilter changed anything. That includes characters replaced
			// by TextInputCorrection, not only banned words.
			if (s.CompareTo (filtered) != 0) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// 获取一个掉落包的dropout概率对应的随机数
		/// </summary>
		/// <returns>The drop packet data.</returns>
		/// <param name="id">Identifier.</param>
		public static string GetDropPacketData(int id)
		{
			string data = string.Empty;
			
			// The id must have a row, because packetData.packet is read without a null check.
			s_drop_packet_info.s_drop_packet_info_data packetData = s_drop_packet_info.GetDataById(id);
			if (!string.IsNullOrEmpty(packetData.packet))
			{
				data += packetData.packet;
			}

			// Appends the dropout list for the local player's career (1 to 4, one column each),
			// joined with ";". For example packet "P" and a career list "C" give "P;C", while an
			// empty packet gives just "C". Other careers get the shared packet alone.
			if (App.game.localUserData.Career == 1 /*火战*/)
			{
				if (!string.IsNullOrEmpty(packetData.hzdropout))
				{
					if (!string.IsNullOrEmpty(data))
					{
						data += ";";
					}
					data += packetData.hzdropout;
				}
			}
			else if (App.game.localUserData.Career == 2 /*火法*/)
			{
				if (!string.IsNullOrEmpty(packetData.hldropout))
				{
					if (!string.IsNullOrEmpty(data))
					{
						data += ";";
					}
					data += packetData.hldropout;
				}
			}
			else if (App.game.localUserData.Career == 3 /*圣光*/)
			{
				if (!string.IsNullOrEmpty(packetData.tzdropout))
				{
					if (!string.IsNullOrEmpty(data))
					{
						data += ";";
					}
					data += packetData.tzdropout;
				}
			}
			else if (App.game.localUserData.Career == 4 /*暗影*/)
			{
				if (!string.IsNullOrEmpty(packetData.kndropout))
				{
					if (!string.IsNullOrEmpty(data))
					{
						data += ";";
					}
					data += packetData.kndropout;
				}
			}
			
			return data;
		}

		/// <summary>
		/// 道具属性是否是碎片 
		/// </summary>
		/// <returns><c>true</c>, if fragment was itemed, <c>false</c> otherwise.</returns>
		/// <param name="id">Identifier.</param>
		public static bool ItemIsFragment(int id)
		{
			// Ids of 0 or less, and ids with no row, count as non-fragments. A fragment is an item
			// whose bigtype is 3.
			if(id <= 0)
			{
				return false;
			}
			else
			{
				s_item_info.s_item_info_data itemData = s_item_info.GetDataById(id);
				if(itemData != null)
				{
					if(itemData.bigtype == 3)
					{
						return true;
					}
				}
			}
			return false;
		}
		public static string getTitleByTypeAndMapID(int type, int mapID = 0, bool getIndex = false)
		{
			string title = string.Empty;
			switch (type)
			{
			// Type 0 shows either the map's index string or its localized map name, depending on
			// getIndex. Types 23 and 24 share one title, and with getIndex it becomes title, two
			// spaces, mapID and a localized suffix. Unknown types return an empty string.
			case 0:
				if (getIndex)
				{
					title = getMapIndex(mapID);
				}
				else
				{
					s_pve_info.s_pve_info_data data = s_pve_info.GetDataById(mapID);
					title = App.game.multiLangMgr.GetText(data.mapName);
				}
				break;
			case 21:
				title = App.game.multiLangMgr.GetText(21000180);
				break;
			case 23:
				title = App.game.multiLangMgr.GetText(21000332);
				if(getIndex) title = title + "  " + mapID + App.game.multiLangMgr.GetText(21000341);

				break;
			case 24:
				title = App.game.multiLangMgr.GetText(21000332);
				if(getIndex) title = title + "  " + mapID + App.game.multiLangMgr.GetText(21000341);

				break;
			case 26:
				title = App.game.multiLangMgr.GetText(21000246);
				break;
			case 27:
				title = App.game.multiLangMgr.GetText(21000247);
				break;
			default:
				break;
			}
			return title;
		}
		public static string getTipsByTypeAndMapID(int type, int mapID = 0)
		{
			string title = string.Empty;
			// Unlike the title lookup, type 24 has no case here and gets an empty string.
			switch (type)
			{
			case 0:
				title = App.game.multiLangMgr.GetText(21000333);
				break;
			case 21:
				title = App.game.multiLangMgr.GetText(21000333);
				break;
			case 23:
				title = App.game.multiLangMgr.GetText(21000334);
				break;
			case 26:
				title = App.game.multiLangMgr.GetText(21000335);
				break;
			case 27:
				title = App.game.multiLangMgr.GetText(21000336);
				break;
			default:
				break;
			}
			return title;
		}

		public static string getMapIndex(int mapID)
		{
			// A mapID with no row throws on the next line.
			s_pve_info.s_pve_info_data data = s_pve_info.GetDataById(mapID);
			return data.map_index;
		}

		#endregion

		/// <summary>
		/// 将输入的横向字符串转化为纵向字符串
		/// </summary>
		/// <returns>The string to vertical string.</returns>
		/// <param name="message">Message.</param>
		/// <param name="horizontalLine">Horizontal line.</param>
		/// <param name="verticalLine">Vertical line.</param>
		public static string HorizontalStringToVerticalString(string message, int horizontalLine, int verticalLine)
		{
			char[] chars = message.ToCharArray();
			string nodeString = string.Empty;
			// Reads the message as rows of horizontalLine characters and emits them column by
			// column, padding past the end with spaces. For example "abcdef" with horizontalLine 3
			// and verticalLine 2 gives "ad be ". Columns at or beyond verticalLine are not
			// emitted.
			for(int i = 0; i < verticalLine; ++i)
			{
				for(int j = 0; j < horizontalLine; ++j)
				{
					int index = j * horizontalLine + i;
					if(index < chars.Length)
					{
						nodeString += chars[index];
					}
					else
					{
						nodeString += " ";
					}
				}
			}
			return nodeString;
		}

		public static string getMD5(string FilePath)
		{
			try
			{
				FileStream file=new System.IO.FileStream(FilePath,FileMode.Open, FileAccess.Read,FileShare.Read);
				MD5CryptoServiceProvider md5=new MD5CryptoServiceProvider();
				// The hash is printed as uppercase hex with the dashes removed, giving 32
				// characters.
				byte[] retVal= md5.ComputeHash(file);
				string ss= System.BitConverter.ToString(retVal);
				ss=ss.Replace("-","");
				file.Close();
				return ss;
			}
			catch(Exception e)
			{
				// On any exception, such as a missing file, the exception text is returned in
				// place of a hash. It will not equal any expected hash string.
				return e.ToString();
			}
		}

		/// <summary>
		/// 获取多人副本的mapId
		/// </summary>
		/// <returns>The map identifier by pass identifier.</returns>
		/// <param name="passid">Passid.</param>
		public static int GetMapIdByPassId(int passid)
		{
			// Scans rows 1 to count and splits each maps column on commas. It returns the id of
			// the first row that lists passid, or 0 if none does. For example maps "101,102" with
			// passid 102 returns that row's id. A non-numeric entry makes int.Parse throw.
			for (int i = 1; i <= s_singlepve_info.GetDataCount(); i++) {
				string[] maps = s_singlepve_info.GetDataById(i).maps.Split(',');
				for (int j = 0; j < maps.Length; j++) {
					if (int.Parse(maps[j]) == passid) {
						return s_singlepve_info.GetDataById(i).id;
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// 设置粒子的质量（根据系统画质来确定)
		/// </summary>
		/// <param name="effetObj">Effet object.</param>
		public static void SetSysParticleQulity(GameObject effetObj)
		{
			// The caps are applied in place to every particle component under the object, and
			// nothing restores them. Middle quality caps ParticleSystem at 10 particles and an
			// emission rate of 6, and halves legacy emitter rates above 2.
			if (GetQulity() == SysQulityE.middle) {
				ParticleSystem[] ps = effetObj.GetComponentsInChildren<ParticleSystem> ();
				for (int i = 0; i < ps.Length; i++) {
					//修改ParticleSystem粒子
					if (ps [i].maxParticles > 10) {
						ps [i].maxParticles = 10;
					}
					if (ps [i].emissionRate > 6) {
						ps [i].emissionRate = 6;
					}
				}

				ParticleEmitter[] pe = effetObj.GetComponentsInChildren<ParticleEmitter> ();
				for (int i = 0; i < pe.Length; i++) {
					//修改ParticleEmitter盛射率
					if (pe [i].minEmission > 2) {
						// Halving a float rate: 3 becomes 1.5. Rates of 2 or less are left alone.
						pe [i].minEmission = pe [i].minEmission / 2;
					}
					if (pe [i].maxEmission > 2) {
						pe [i].maxEmission = pe [i].maxEmission / 2;
					}
				}
			} else if (GetQulity() == SysQulityE.low) {
				// Low quality caps particles at 5 and the emission rate at 5, and divides legacy
				// emitter rates above 4 by 4, so 8 becomes 2 and 3 stays 3. High quality is not
				// changed by either branch.
				ParticleSystem[] ps = effetObj.GetComponentsInChildren<ParticleSystem> ();
				for (int i = 0; i < ps.Length; i++) {
					//修改ParticleSystem粒子
					if (ps [i].maxParticles > 5) {
						ps [i].maxParticles = 5;
					}
					if (ps [i].emissionRate > 5) {
						ps [i].emissionRate = 5;
					}
				}
				
				ParticleEmitter[] pe = effetObj.GetComponentsInChildren<ParticleEmitter> ();
				for (int i = 0; i < pe.Length; i++) {
					//修改ParticleEmitter盛射率
					if (pe [i].minEmission > 4) {
						pe [i].minEmission = pe [i].minEmission / 4;
					}
					if (pe [i].maxEmission > 4) {
						pe [i].maxEmission = pe [i].maxEmission / 4;
					}
				}
			}
		}
		/// <summary>
		/// 月季年基金类型名称
		/// </summary>
		/// <returns><c>true</c>, if privileged text was goted, <c>false</c> otherwise.</returns>
		/// <param name="num">Number.</param>
		public static string GetPrivilegedText(int num)
		{
			string str = string.Empty;
			// 1, 2 and 3 map to the month, quarter and year texts; any other number returns an
			// empty string.
			if(num == 1)
			{
				str = App.game.multiLangMgr.GetText("privileged_month");//月基金
			}
			else if(num == 2)
			{
				str = App.game.multiLangMgr.GetText("privileged_quarter");//季基金
			}
			else if( num == 3)
			{
				str = App.game.multiLangMgr.GetText("privileged_year");//年基金
			}
			return str;
		}

		public static string GetTitleUIPrefabById(int titleId)
		{
			string prefabName = string.Empty;
			s_title_info.s_title_info_data titleData = s_title_info.GetDataById(titleId);
			if(titleData != null)
			{
				// Only titles with titile_type 2 have a UI prefab, read from describe2. Other
				// titles and missing rows give an empty string.
				if(titleData.titile_type == 2)
				{
					prefabName = titleData.describe2;
				}
			}
			return prefabName;
		}
		public static string GetTitleUIPrefabByTypeAndCondition(int type, int condition)
		{
			string prefabName = string.Empty;
			// Every row is checked and each match overwrites prefabName, so the last matching row
			// wins. A matching row whose titile_type is not 2 overwrites it with an empty string.
			for(int i = 1; i <= s_title_info.GetDataCount(); i++)
			{
				if(s_title_info.GetDataById(i).type == type)
				{
					// A condition is either one number, matched exactly, or "min,max", matched
					// inclusively. For example "10,20" matches a condition of 15. Conditions with
					// three or more parts never match.
					if(s_title_info.GetDataById(i).condition.Split(',').Length == 1)
					{
						if(int.Parse(s_title_info.GetDataById(i).condition) == condition)
						{
							prefabName = GetTitleUIPrefabById(s_title_info.GetDataById(i).id);
						}
					}
					else if(s_title_info.GetDataById(i).condition.Split(',').Length == 2 &&
					   		condition >= int.Parse(s_title_info.GetDataById(i).condition.Split(',')[0]) &&
					   		condition <= int.Parse(s_title_info.GetDataById(i).condition.Split(',')[1]))
					{
						prefabName = GetTitleUIPrefabById(s_title_info.GetDataById(i).id);
					}
				}
			}
			return prefabName;
		}

		public static void CreateLights(Transform createPos)
		{
			// Both lights are directional and culled to the "GUI" layer only. They light preview
			// models that createRoleModel moved to that layer, without touching scene objects.
			// Only the first light casts soft shadows.
			GameObject layer1 = new GameObject("light1");
			layer1.transform.parent = createPos;
			layer1.transform.localPosition = new Vector3(170.0545f, 267.137f, 0);
			layer1.transform.localEulerAngles = new Vector3(30.34005f, 321.4539f, 30.92292f);
			layer1.transform.localScale = Vector3.one;
			Light light_layer1 = layer1.AddComponent<Light>();
			light_layer1.type = LightType.Directional;
			light_layer1.color = new Color32(253, 222, 156, 255);
			light_layer1.intensity = 0.4f;
			light_layer1.shadows = LightShadows.Soft;
			light_layer1.shadowStrength = 1f;
			light_layer1.shadowBias = 0.05f;
			light_layer1.shadowSoftness = 4;
			light_layer1.shadowSoftnessFade = 1;
			light_layer1.cullingMask = 1 << LayerMask.NameToLayer("GUI");
			
			GameObject layer2 = new GameObject("light2");
			layer2.transform.parent = createPos;
			layer2.transform.localPosition = new Vector3(169.1425f, 0 , 0);
			layer2.transform.localEulerAngles = new Vector3(316.7851f, 55.77725f, 1.399226f);
			layer2.transform.localScale = Vector3.one;
			Light light_layer2 = layer2.AddComponent<Light>();
			light_layer2.type = LightType.Directional;
			light_layer2.color = new Color32(5, 32, 165, 255);
			light_layer2.intensity = 0.4f;
			light_layer2.cullingMask = 1 << LayerMask.NameToLayer("GUI");
		}
		#region 系统画质设置

		public static void SetQuality(int level)
		{
			// The level is cast to the enum unchecked (0 is nul, 1 low, 2 middle, 3 high) and
			// saved under the "quality" key.
			g_Qulity = ((SysQulityE)level);
			PlayerPrefs.SetInt("quality", level);
		}


		public static int getCurrentTime()
		{
			// Client-side "now": the last time received from the server plus the offset the client
			// has counted since then.
			return App.game.safeMgr.deviceSpeed.getLastServerTime() + App.game.safeMgr.deviceSpeed.getOffsetClientTime();
		}

		public static DateTime getCurrentDate(long serverTime)
		{
			// Treats serverTime as seconds since the Unix epoch in UTC, then converts to the
			// device's local time zone.
			return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(serverTime).ToLocalTime();
		}

		public static string getTimeString(int time)
		{
			string str = string.Empty;
			// Elapsed seconds since time. Under 60 seconds, including a negative value for a
			// future time, gives the fixed text. Under an hour gives whole minutes, under a day
			// whole hours, and otherwise whole days. For example 7200 gives 2 hours and 90000
			// gives 25 hours, which is shown as 1 day.
			int stime = getCurrentTime() - time;
			int showTime = Mathf.FloorToInt(stime / 3600);
			if (showTime < 1)
			{
				int showmin = Mathf.FloorToInt(stime / 60);
				if (showmin < 1)
					return App.game.multiLangMgr.GetText(7400375);
				str = showmin.ToString() + App.game.multiLangMgr.GetText(13043);
			}
			else
			{
				if (showTime >= 24)
				{
					str = Mathf.FloorToInt(showTime / 24).ToString() + App.game.multiLangMgr.GetText(13045);
				}
				else
				{
					str = showTime.ToString() + App.game.multiLangMgr.GetText(13044);
				}
			}
			return str;
		}

		public static string getPetIcon(int id)
		{
			List<s_pet_info_info.s_pet_info_info_data> l = null;
			// Takes the first pet row whose type equals id. With no match, indexing [0] throws.
			// The evolution lookups below behave the same way.
			l = s_pet_info_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { id.ToString() });
			return l[0].icon;
		}

		public static string getPetQuality(int id, int quality)
		{
			List<s_pet_evolution_info.s_pet_evolution_info_data> l = null;
			l = s_pet_evolution_info.GetDataByQuery(new string[] { "pet_id", "quality" }, new string[] { "==", "==" }, new string[] { id.ToString(), quality.ToString() });
			return l[0].image_kuang;
		}
		public static string getPetName(int id, int quality)
		{
			List<s_pet_evolution_info.s_pet_evolution_info_data> l = null;
			l = s_pet_evolution_info.GetDataByQuery(new string[] { "pet_id", "quality" }, new string[] { "==", "==" }, new string[] { id.ToString(), quality.ToString() });
			return App.game.multiLangMgr.GetText(l[0].name);
		}

		public static string getPetIconBgByRarity(int rarity)
		{
			List<s_card_box_info.s_card_box_info_data> l = null;
			// Unlike the pet lookups above, this lookup and the three rarity lookups after it
			// return null when no card box row has the rarity.
			l = s_card_box_info.GetDataByQuery(new string[] { "rarity" }, new string[] { "==" }, new string[] { rarity.ToString() });
			if (l.Count > 0)
			{
				return l[0].Card_box;
			}
			return null;
		}
		
		public static string getPetIconBg_sByRarity(int rarity)
		{
			List<s_card_box_info.s_card_box_info_data> l = null;
			l = s_card_box_info.GetDataByQuery(new string[] { "rarity" }, new string[] { "==" }, new string[] { rarity.ToString() });
			if (l.Count > 0)
			{
				return l[0].Card_box_s;
			}
			return null;
		}
		
		public static string getPetIconBg_cByRarity(int rarity)
		{
			List<s_card_box_info.s_card_box_info_data> l = null;
			l = s_card_box_info.GetDataByQuery(new string[] { "rarity" }, new string[] { "==" }, new string[] { rarity.ToString() });
			if (l.Count > 0)
			{
				return l[0].Card_box_c;
			}
			return null;
		}
		/// <summary>
		/// 获取特效
		/// </summary>
		/// <param name="rarity"></param>
		/// <returns></returns>
		public static string getPetCardEffectByRarity(int rarity)
		{
			List<s_card_box_info.s_card_box_info_data> l = null;
			l = s_card_box_info.GetDataByQuery(new string[] { "rarity" }, new string[] { "==" }, new string[] { rarity.ToString() });
			if (l.Count > 0)
			{
				return l[0].card_effect;
			}
			return null;
		}
		#endregion

		#region Device Paramter [对于机型判定 机型参数确定]
		
		public static SysQulityE GetQulity()
		{
			// After the first call the cached value is returned until SetQuality changes it.
			if (g_Qulity != SysQulityE.nul)
			{
				return g_Qulity;
			}
			g_Qulity = SysQulityE.low;
			//低机型 强制确定为 低画质
			g_Qulity = SysQulityE.low;
			// systemMemorySize is in megabytes, so devices with at least 3072 MB get middle and
			// all others get low. This automatic pick never chooses high.
			if (SystemInfo.systemMemorySize >= 3072)
			{
				g_Qulity = SysQulityE.middle;
			}
			return g_Qulity;
		}

		
		/// <summary>
		/// 屏幕1920X1080
		/// </summary>
		/// <returns>
		/// The phone6 plus.
		/// </returns>
		public static bool IsPhone6Plus()
		{
			int width = Screen.width;
			int height = Screen.height;
			
			//关系转换
			if (height > width)
			{
				int tmp = height;
				height = width;
				width = tmp;
			}
			
			if (width == 1920 && height == 1080)
			{
				return true;
			}
			return false;
		}
		
		public static bool IsPhone6()
		{
			int width = Screen.width;
			int height = Screen.height;
			
			//关系转换
			if (height > width)
			{
				int tmp = height;
				height = width;
				width = tmp;
			}
			
			if (width == 1334 && height == 750)
			{
				return true;
			}
			return false;
		}
		
		public static bool IsPhoneSE()
		{
			return false;
		}
		
		public static bool IsRetinaPad()
		{
			return false;
		}
		
		public static bool IsRetinaAndroidPad()
		{
			string model = SystemInfo.deviceModel.ToLower();
			// Pixels divided by dpi gives the screen side in inches. For example 2048 px at 264
			// dpi is about 7.8 inches, which passes. If Screen.dpi reports 0 the quotients are
			// infinite, but the dpi check below still returns false.
			float dpiW = (float)Screen.width / (float)Screen.dpi;
			float dpiH = (float)Screen.height / (float)Screen.dpi;
			if (model.Contains("pad") || dpiW >= 6 || dpiH >= 6)
			{
				if (Screen.dpi >= 196)
				{
					return true;
				}
			}
			return false;
		}
		#endregion
		
		#region Dlc [资源按需下载]
		
		/// <summary>
		/// 等级担保
		/// </summary>
		/// <returns>The package by level.</returns>
		/// <param name="level">Level.</param>
		public static bool DownloadPackageByLevel(int level)
		{
			// Returns true when the level reaches the configured threshold and chunk 2 has not
			// finished downloading. A missing or non-numeric config value makes int.Parse throw.
			if (level >= int.Parse(SysDef.GetConfig("sub_reward_player_level")))
			{
				if (!App.game.assetManager.IsChunkDownLoadOver(2))
					return true;
			}
			return false;
		}
		/// <summary>
		/// 轮回数
		/// </summary>
		/// <returns>The package by samsara.</returns>
		/// <param name="level">Level.</param>
		public static bool DownloadPackageBySamsara(int level)
		{
			// Same rule as DownloadPackageByLevel, compared against the samsara threshold from its
			// own config key.
			if (level >= int.Parse(SysDef.GetConfig("sub_reward_player_samsara")))
			{
				if (!App.game.assetManager.IsChunkDownLoadOver(2))
					return true;
			}
			return false;
		}
		#endregion


		/// <summary>
		/// 根据id获取显示的字符串
		/// </summary>
		/// <returns>The quality name by identifier.</returns>
		/// <param name="id">Identifier.</param>
		public static string GetQualityStrById(int id)
		{
			string qualityStr = string.Empty;
			int str = 0;
			// Ids 1 to 6 map to consecutive text ids. Any other id leaves str at 0, and 0 is
			// passed to GetText.
			switch (id)
			{
				case 1: str = 21000539; break;
				case 2: str = 21000540; break;
				case 3: str = 21000541; break;
				case 4: str = 21000542; break;
				case 5: str = 21000543; break;
				case 6: str = 21000544; break;
			}

			qualityStr = App.game.multiLangMgr.GetText(str);
			return qualityStr;
		}

		#region public enum

		
		public enum SysQulityE
		{
			/// <summary>
			/// nul is the "not yet decided" marker used by GetQulity, and the order of values
			/// matches the integers SetQuality casts.
			/// </summary>
			nul,
			low,//QULITY_IOS_LOW
			middle,
			high,
		};

		#endregion
	}
}
