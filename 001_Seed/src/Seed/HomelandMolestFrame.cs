/*
 * Runs the panel for acting against an enemy player: picking a target, sending one of three action
 * kinds, and showing how many uses of each kind remain. Register reads the shared per-kind cap
 * from config before the frame is created. Kind 1 maps to tokens 1 to 3, kind 2 to tokens 4 to 6,
 * and kind 3 to tokens 7 to 9. molestTag picks a random token for the chosen kind, and the kind is
 * recovered as ceil(token / 3). hasMolest and addMolestInfo count uses per kind in molestInfo, and
 * refreshMolestInfo shows the remaining counts. addNewsItem uses the same 1 to 9 tokens to choose
 * the icon and text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
	public class MolestInfo
	{
		public int type;
		public int current;
		public int max;

		public MolestInfo(int t, int c, int m)
		{
			type = t;
			current = c;
			max = m;
		}
	}

	class HomelandMolestFrame : GUIFrame
	{
		/// <summary>
		/// One cap shared by all three kinds and set in Register. A value of zero or below becomes
		/// 3, and int.Parse throws on non-numeric config.
		/// </summary>
		private static int maxMolestTimes = 0;
		/// <summary>
		/// The current target. The first enemy added becomes the target while none is set, and
		/// molestPlayer replaces it.
		/// </summary>
		private long targetID;
		public static HomelandMolestFrame Instance;
		/// <summary>
		/// At most one record per kind (1 to 3), matched by MolestInfo.type.
		/// </summary>
		private List<MolestInfo> molestInfo = new List<MolestInfo>();
		/// <summary>
		/// Shared scratch field: each method overwrites it with its latest lookup.
		/// </summary>
		MolestInfo info;

		public static void Register()
		{
			maxMolestTimes = int.Parse(SysDef.GetConfig("homeland_occupy_interaction_number"));
			if (maxMolestTimes <= 0) 
			{
				maxMolestTimes = 3;
			}
			App.game.guiMgr.RegisterFrame<HomelandMolestFrame>("HomelandMolest");
		}

		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("HomelandMolest");
		}

		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("HomelandMolest_tag", new GUIMgr.ButtonEvent(this.molestTag));
			App.game.guiMgr.RegisterEvent("HomelandMolest_player", new GUIMgr.ButtonEvent(this.molestPlayer));
			App.game.guiMgr.RegisterEvent("HomelandMolest_close", new GUIMgr.ButtonEvent(this.molestClose));
			App.game.guiMgr.RegisterCloseEvent("HomelandMolest",new GUIMgr.ButtonEvent(this.molestClose));
		}

		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("HomelandMolest_tag");
			App.game.guiMgr.UnRegisterEvent("HomelandMolest_player");
			App.game.guiMgr.UnRegisterEvent("HomelandMolest_close");
			App.game.guiMgr.UnRegisterCloseEvent("HomelandMolest");
		}
		
		private void molestTag(string msg)
		{
			int type = int.Parse(msg);
			if(type == 4) // goto his/her home
			{
				MsgHomeland.RequestHomePage(targetID);
				closeFrame();
				return;
			}
			// A kind with no record yet is always allowed.
			info = getTargetInfo(type);
			if(info != null)
			{
				if(maxMolestTimes - info.current <= 0)
				{
					ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(8900310));
					return;
				}
			}

			// Random.Range with ints excludes its upper bound, so this adds 1, 2 or 3. For
			// example, type 2 gives token 4, 5 or 6.
			int token = (type - 1)*3 + UnityEngine.Random.Range(1, 4);
			MsgHomeland.HomelandMolest(token, targetID);
		}

		/// <summary>
		/// msg is the enemy's role ID, and it becomes the target of later actions.
		/// </summary>
		private void molestPlayer(string msg)
		{
			targetID = long.Parse(msg);
			HomelandMolest.Instance.choseEnemyByID(targetID);
		}

		private void molestClose(string msg)
		{
			closeFrame();
		}
		
		private void closeFrame()
		{
			App.game.guiMgr.CloseFrame("HomelandMolest");
			UnRegister();
		}

		public void choseFirstPlayer()
		{
			HomelandMolest.Instance.choseEnemyByIndex(0);
		}

		MolestInfo getTargetInfo(int type)
		{
			foreach(MolestInfo item in molestInfo)
			{
				if(item.type == type)
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// type here is a token. Token 5 gives ceil(5 / 3.0) = 2. Without a record, addMolestInfo
		/// is given the token itself, since it converts it again, and it creates the record with
		/// one use.
		/// </summary>
		public void hasMolest(int type)
		{
			float ftype = type;
			int t = Mathf.CeilToInt(ftype/3.0f);
			info = getTargetInfo(t);

			if(info == null)
			{
				addMolestInfo(type, 1, maxMolestTimes);
			}
			else
			{
				info.current++;
			}

			refreshMolestInfo();
		}

		/// <summary>
		/// Remaining uses are the cap minus uses, floored at 0. For example, a cap of 3 with 4 uses
		/// shows 0. A kind with no record shows the full cap.
		/// </summary>
		public void refreshMolestInfo()
		{
			info = getTargetInfo(1);
			if(info != null)
			{
				int placate = maxMolestTimes - info.current;
				if (placate < 0) 
				{
					placate = 0;
				}
				HomelandMolest.Instance.setPlacateNum(placate, maxMolestTimes);
			}
			else
			{
				HomelandMolest.Instance.setPlacateNum(maxMolestTimes, maxMolestTimes);
			}

			info = getTargetInfo(2);
			if(info != null)
			{
				int squeeze = maxMolestTimes - info.current;
				if (squeeze < 0) 
				{
					squeeze = 0;
				}
				HomelandMolest.Instance.setSqueezeNum(squeeze, maxMolestTimes);
			}
			else
			{
				HomelandMolest.Instance.setSqueezeNum(maxMolestTimes, maxMolestTimes);
			}

			info = getTargetInfo(3);
			if(info != null)
			{
				int molest = maxMolestTimes - info.current;
				if (molest < 0) 
				{
					molest = 0;
				}
				HomelandMolest.Instance.setMolestNum(molest, maxMolestTimes);
			}
			else
			{
				HomelandMolest.Instance.setMolestNum(maxMolestTimes, maxMolestTimes);
			}
		}

		/// <summary>
		/// Converts the token to its kind. The max argument is kept only when a record is created;
		/// the displayed cap comes from maxMolestTimes.
		/// </summary>
		public void addMolestInfo(int type, int current, int max)
		{
			float ftype = type;
			int t = Mathf.CeilToInt(ftype/3.0f);
			info = getTargetInfo(t);
			if(info == null)
			{
				MolestInfo inf = new MolestInfo(t, current, max);
				molestInfo.Add(inf);
			}
			else
			{
				info.current+=current;
			}
		}

		/// <summary>
		/// Clears only the two scroll lists. molestInfo and targetID are kept.
		/// </summary>
		public void CLearItems()
		{
			HomelandMolest.Instance.enemyScrollController.clearItems();
			HomelandMolest.Instance.newsScrollController.clearItems();
		}

		/// <summary>
		/// A home level of 0 shows localized text 5096, and any other level shows "Lv." followed by
		/// the number.
		/// </summary>
		public void addEnemyItem(long roleid, string rolename, int rolelevel, int homelevel, int carrer)
		{
			if(targetID <= 0)
			{
				targetID = roleid;
			}

			string homeleveldesc = null;
			if(homelevel == 0)
			{
				homeleveldesc = App.game.multiLangMgr.GetText(5096);
			}
			else
			{
				homeleveldesc = "Lv." + homelevel.ToString();
			}
			HomelandMolest.Instance.addEnemyItem(roleid, rolename, rolelevel, homeleveldesc, CommonTools.GetHeadIcon(carrer));
		}

		/// <summary>
		/// Tokens 1 to 3 use icon text 10000045, tokens 4 to 6 use 10000046, and tokens 7 to 9 use
		/// 10000047. The description template is 10000060 plus the token, filled with the local
		/// nickname and the enemy name. Other tokens pass null for both.
		/// </summary>
		public void addNewsItem(int type, string name)
		{
			string icon = null;
			string newsdesc = null;
			switch(type)
			{
			case 1:
				icon = App.game.multiLangMgr.GetText(10000045);
				newsdesc = App.game.multiLangMgr.GetText(10000061, new string[]{App.game.localUserData.Nickname, name});
				break;
			case 2:
				icon = App.game.multiLangMgr.GetText(10000045);
				newsdesc = App.game.multiLangMgr.GetText(10000062, new string[]{App.game.localUserData.Nickname, name});
				break;
			case 3:
				icon = App.game.multiLangMgr.GetText(10000045);
				newsdesc = App.game.multiLangMgr.GetText(10000063, new string[]{App.game.localUserData.Nickname, name});
				break;
			case 4:
				icon = App.game.multiLangMgr.GetText(10000046);
				newsdesc = App.game.multiLangMgr.GetText(10000064, new string[]{App.game.localUserData.Nickname, name});
				break;
			case 5:
				icon = App.game.multiLangMgr.GetText(10000046);
				newsdesc = App.game.multiLangMgr.GetText(10000065, new string[]{App.game.localUserData.Nickname, name});
				break;
			case 6:
				icon = App.game.multiLangMgr.GetText(10000046);
				newsdesc = App.game.multiLangMgr.GetText(10000066, new string[]{App.game.localUserData.Nickname, name});
				break;
			case 7:
				icon = App.game.multiLangMgr.GetText(10000047);
				newsdesc = App.game.multiLangMgr.GetText(10000067, new string[]{App.game.localUserData.Nickname, name});
				break;
			case 8:
				icon = App.game.multiLangMgr.GetText(10000047);
				newsdesc = App.game.multiLangMgr.GetText(10000068, new string[]{App.game.localUserData.Nickname, name});
				break;
			case 9:
				icon = App.game.multiLangMgr.GetText(10000047);
				newsdesc = App.game.multiLangMgr.GetText(10000069, new string[]{App.game.localUserData.Nickname, name});
				break;
			default:
				break;
			}
			HomelandMolest.Instance.addNewsItem(icon, newsdesc);
		}
	}
}
