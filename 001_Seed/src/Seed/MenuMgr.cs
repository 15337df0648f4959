/*
 * Tracks the current menu entries, each with a count and an open count, and keeps the main city UI
 * hints and effects in step with them. Entries are added from the static menu configuration by
 * function name and removed by that name. Count and open-count changes go through
 * JudgesDisplayHint, whose per-function rules decide whether a hint shows, and the result is
 * pushed to MainCityFunc when that UI exists. Area-3 entries also feed a combined "activities"
 * hint, which is recomputed when one of them changes. A separate dictionary holds hints for
 * special menus, and a list of typed server hint values drives a few fixed indicators.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace Seed
{
	internal class MenuMgr
	{
		/// <summary>
		/// Fixed integer order for seven function names, from 0 for dailytask up to 6 for gift.
		/// </summary>
		private static Dictionary<string,int> m_activityRank = new Dictionary<string, int>
		{
			{"dailytask",0},
			{"rechargeGift",1},
			{"sign",2},
			{"weapon",3},
			{"targetReward",4},
			{"battle",5},			
			{"gift",6}
		};

		//存储特殊菜单的提示状态
		private Dictionary<string, bool> SpecialMenuList = new Dictionary<string, bool>();
		//存储所有菜单
		public List<MenuInfo> MenuList = new List<MenuInfo>();
		
		/// <summary>
		/// Typed hint values from the server menu response; ShowMenuHint, CheckHintByType and
		/// SetHintInfoByType read or update entries in place but never add or remove any.
		/// </summary>
		public List<profile.MenuInfoResponse.HintInfo> hintList = new List<profile.MenuInfoResponse.HintInfo>();

		public static bool MenuListContains(List<MenuInfo> menuList, int id)
		{
			return GetMenuInfoInfo(menuList, id) != null;
		}

		/// <summary>
		/// Linear search that returns the first entry with the given id, or null; MenuListContains
		/// relies on that null result.
		/// </summary>
		public static MenuInfo GetMenuInfoInfo(List<MenuInfo> menuList, int id)
		{
			for (int i = 0,imax = menuList.Count; i < imax; i++)
			{
				if (menuList[i].Id == id)
				{
					return menuList[i];
				}
			}
			return null;
		}
		
		/// <summary>
		/// Uses only the first configuration row whose function matches, then stops. The entry is
		/// added to MenuList only if its id is absent, but the UI step runs even when the id was
		/// already present.
		/// </summary>
		public void AddMenuList(string function, int num = 0)
		{
			foreach(s_menu_info.s_menu_info_data value in s_menu_info.getInstance().dataMap.Values)
			{
				if(value.function == function)
				{
					if (!MenuListContains(MenuList,value.id))
					{
						if (MenuList.Count == 0)
						{
							MenuList.Add(new MenuInfo(value.id, num, -1, function));
						}
						else
						{
							int i = 0;
							for (int max = MenuList.Count-1; i < max; i++)
							{
								if (MenuList[i].Id < value.id	&& MenuList[i+1].Id > value.id)
								{
									MenuList.Insert(i, new MenuInfo(value.id, num, -1, function));
									break;
								}
							}
							if (i == MenuList.Count-1)
							{
								MenuList.Insert(MenuList.Count - 1, new MenuInfo(value.id, num, -1, function));
							}
						}
					}

					// Area decides UI placement: 0 goes to area 1, 3 goes to area 4 only while its
					// hint currently shows, and 5 goes to area 5. Each of these is appended at the
					// end of its area list, and other areas get no UI item here.
					if (MainCityFuncFrame.Instance != null)
					{
						if (value.area == 0)
						{
							MainCityFunc.Instance.AddItemToArea1(MainCityFunc.Instance.Arealist1.Count, value.id, App.game.multiLangMgr.GetText(value.name), value.icon, value.special_name, value.function,false, false, JudgesDisplayHint(value.id, num), value.hint_type, "");
						}
						else if(value.area == 3) 
						{
							if (JudgesDisplayHint(value.id, num))
							{
								MainCityFunc.Instance.AddItemToArea4(MainCityFunc.Instance.Arealist4.Count, value.id, App.game.multiLangMgr.GetText(value.name), value.icon, value.special_name, value.function,false, JudgesDisplayHint(value.id, num), value.hint_type);
							}
						}  
						else if(value.area == 5)
						{
							MainCityFunc.Instance.AddItemToArea5(MainCityFunc.Instance.Arealist5.Count, value.id, App.game.multiLangMgr.GetText(value.name), value.icon, value.special_name, value.function,false, JudgesDisplayHint(value.id, num), value.hint_type);
						} 
					}
					break;
				}
			}
		}

		/// <summary>
		/// Removes only the first entry with this function. For an area-3 entry it drops the
		/// combined activities effect when no remaining activity still needs a hint. The UI menu
		/// removal runs whether or not an entry was found.
		/// </summary>
		public void RemoveMenuList(string function)
		{
			for (int i = 0,imax = MenuList.Count; i < imax; i++)
			{
				if(MenuList[i].Function == function)
				{
					var data = s_menu_info.GetDataById(MenuList[i].Id);
					// Removal happens before the activities check so that the removed entry no
					// longer counts toward the combined hint.
					MenuList.RemoveAt(i);

					if(data.area == 3 && !JudgesDisplayHint("activities"))
					{
						MainCityFunc.Instance.RemoveEffect("activities");
					}
                    break;
				}	
			}
			

			if (MainCityFuncFrame.Instance != null)
			{
				MainCityFunc.Instance.RemoveMenu(function);
		
			}
		}
		
		/// <summary>
		/// Returns the stored count of the first matching entry, or -1 when the function has no
		/// entry; GetOpenTimes returns 0 in the same case.
		/// </summary>
		public int GetMenuInfoNum(string function)
		{
			for (int i = 0,imax = MenuList.Count; i < imax; i++)
			{
				if(MenuList[i].Function == function)
				{
					return MenuList[i].Num;
				}	
			}
    
			return -1;
		}
		
		
		/// <summary>
		/// "battle" only toggles the activity hint point and returns without storing the count.
		/// "dailytask" sets the task hint from TaskMgr state, ignoring num, then goes on to store
		/// the count like any other function.
		/// </summary>
		public void SetMenuInfoNum(string function, int num)
		{
			//战报
			if(function == "battle")
			{
				if(MainCityFunc.Instance != null)
				{
					if(num > 0)
					{
						MainCityFunc.Instance.ActivityHint_Point.localScale = Vector3.one;
					}
					else
					{
						MainCityFunc.Instance.ActivityHint_Point.localScale = Vector3.zero;
					}
				}
				return;
			}
            
			if(function == "dailytask")
			{
				if(MainCityFunc.Instance != null)
				{
					if(TaskMgr.Instance.HasCompleteDailyTask() || TaskMgr.Instance.HasCompleteExpTask())
					{
						MainCityFunc.Instance.taskHint.localScale = Vector3.one;
					}
					else
					{
						MainCityFunc.Instance.taskHint.localScale = Vector3.zero;
					}
				}
			}
			
			for (int i = 0,imax = MenuList.Count; i < imax; i++)
			{
				if(MenuList[i].Function == function)
				{
					MenuList[i].Num = num;
					if (MainCityFunc.Instance != null)
					{
						var menuInfo = s_menu_info.GetDataById(MenuList[i].Id);
						// Menus with a hint type above zero show an effect and keep the plain area
						// hint off; the others show only the area hint. Both cases use the same
						// JudgesDisplayHint rule.
						if(menuInfo.hint_type > 0)
						{
							if(JudgesDisplayHint(MenuList[i].Id, num))
							{
								MainCityFunc.Instance.AddEffect(function);
							}								
							else
							{
								MainCityFunc.Instance.RemoveEffect(function);
							}
							MainCityFunc.Instance.SetAreaHint(function,false);
						}
						else
						{
							MainCityFunc.Instance.SetAreaHint(function,JudgesDisplayHint(MenuList[i].Id, num));
						}
						

						// Changing an activity's count can change the combined activities hint, so
						// it is recomputed over all area-3 entries.
						if(menuInfo.area == 3)
						{
							MainCityFunc.Instance.SetAreaHint("activities",JudgesDisplayHint("activities"));
						}
					}
					break;
				}	
			}
		}

		/// <summary>
		/// Finds the first configuration row with this function and applies the id-based rule;
		/// returns false when no row matches.
		/// </summary>
		public static bool JudgesDisplayEffect(string function,int num = 0)
		{
			foreach(s_menu_info.s_menu_info_data value in s_menu_info.getInstance().dataMap.Values)
			{
				if(value.function == function)
				{
					return JudgesDisplayEffect(value.id, num);
				}
			}
			return false;
		}

		/// <summary>
		/// An effect needs both a positive count and a hint type above zero. Beyond that,
		/// rechargeGift also needs num to be 1 or the menu never opened, dailytask needs a finished
		/// daily or exp task, and every other function passes. Example: weapon with num 2 and
		/// hint_type 1 gives true, while the same with hint_type 0 gives false.
		/// </summary>
		public static bool JudgesDisplayEffect(int id, int num = 0)
		{
			var menuInfo = s_menu_info.GetDataById(id);
			bool ret = false;
			if(num > 0 && menuInfo.hint_type > 0)
			{
				if(menuInfo.function == "rechargeGift")
				{
					if(num == 1 || App.game.localUserData.menuMgr.GetOpenTimes("rechargeGift") == 0)
					{
						ret = true;
					}
				}
				else if(menuInfo.function == "dailytask")
				{
					if(TaskMgr.Instance.HasCompleteDailyTask() || TaskMgr.Instance.HasCompleteExpTask())
					{
						ret = true;
					}
				}
				else
				{
					ret = true;
				}
			}
			return ret;
		}

		/// <summary>
		/// Resolves the id to its configured function name and applies the name-based rule, so
		/// beyond that lookup the id plays no part.
		/// </summary>
		public static bool JudgesDisplayHint(int id, int num)
		{
			var menuInfo = s_menu_info.GetDataById(id);
			return JudgesDisplayHint(menuInfo.function, num);
		}
		
		/// <summary>
		/// Most listed names, and any unlisted name, need num above 0. dailytask ignores num and
		/// checks TaskMgr, and skill shows until it has been opened once. giftStamina always shows,
		/// rechargeGift shows at num 1 or before its first open, and pet asks the main city frame
		/// and is false without it.
		/// </summary>
		public static bool JudgesDisplayHint(string function, int num = 0)
		{
			bool ret = false;
			switch(function)
			{
				case "dailytask":
					if(TaskMgr.Instance.HasCompleteDailyTask() || TaskMgr.Instance.HasCompleteExpTask())
					{
						return true;
					}
					break;
				case "luckyCat":
					if(num > 0)
					{
						return true;
					}
					break;
				case "wanted":
					if(num > 0)
					{
						return true;
					}
					break;
				case "weapon":
					if(num > 0)
					{
						return true;
					}
					break;
				case "pvp":
					if(num > 0)
					{
						return true;
					}
					break;
				case "samsara":
					if (num > 0)
					{
						return true;
					}
					break;
				case "words":
					if(num > 0)
					{
						return true;
					}
					break;
				case "friend":
					if(num > 0)
					{
						return true;
					}
					break;
				case "equip":
					if(num > 0)
					{
						return true;
					}
					break;
				case "skill":
					if(App.game.localUserData.menuMgr.GetOpenTimes(function) == 0)
					{
						return true;
					}
					break;
				case "targetReward":
					if(num > 0)
					{
						ret = true;
					}
					break;
				// True as soon as any current entry configured for area 3 passes its own hint rule
				// with its stored count; entries without configuration are skipped.
				case "activities":
					for (int i = 0,imax = App.game.localUserData.menuMgr.MenuList.Count; i < imax; i++)
					{
						var menuInfo = s_menu_info.GetDataById(App.game.localUserData.menuMgr.MenuList[i].Id);
						if(menuInfo != null && menuInfo.area == 3)
						{
							if(JudgesDisplayHint(menuInfo.id,App.game.localUserData.menuMgr.MenuList[i].Num))
							{
								ret = true;
								break;
							}
						}					
					}
					break;
				case "openTreasure":
					if(num > 0)
					{
						ret = true;
					}
					break;
				case "giftStamina":
					ret = true;
					break;
				case "sign":
					if(num > 0)
					{
						ret = true;
					}
					break;
				case "loginReward":
					if(num > 0)
					{
						ret = true;
					}
					break;
				case "rechargeGift":
					if(num == 1 || App.game.localUserData.menuMgr.GetOpenTimes("rechargeGift") == 0)
					{
						ret = true;
					}
					break;
				case "pet":
					if(MainCityFuncFrame.Instance != null )
					{
						ret = MainCityFuncFrame.Instance.CheckPetHint();
					}
					break;
				default:
					if(num > 0)
					{
						return true;
					}
					break;
			}
			return ret;
			
		}
		
		/// <summary>
		/// Adds to the open count and then refreshes the hint as SetMenuInfoNum does, but with the
		/// stored count. JudgesDisplayHint reads GetOpenTimes, so the increment must come first;
		/// opening a skill or rechargeGift menu for the first time can turn its hint off.
		/// </summary>
		public void AddOpenTimes(string function, int times = 1)
		{
			for (int i = 0,imax = MenuList.Count; i < imax; i++)
			{
				if(MenuList[i].Function == function)
				{
					MenuList[i].OpenTimes+= times;
					var menuInfo = s_menu_info.GetDataById(MenuList[i].Id);
					if(menuInfo == null)
					{
						// Without a configuration row the loop goes on instead of breaking, so a
						// later entry with the same function also gets the increment.
						continue;
					}
					if (MainCityFunc.Instance != null)
					{
						if(menuInfo.hint_type > 0)
						{
							if(JudgesDisplayHint(MenuList[i].Id,MenuList[i].Num))
							{
								MainCityFunc.Instance.AddEffect(function);
							}								
							else
							{
								MainCityFunc.Instance.RemoveEffect(function);
							}
							MainCityFunc.Instance.SetAreaHint(function,false);
						}
						else
						{
							MainCityFunc.Instance.SetAreaHint(function,JudgesDisplayHint(MenuList[i].Id, MenuList[i].Num));
						}
					}
					break;
				}	
			}
			
		}
		
		/// <summary>
		/// Returns 0 when the function has no entry, which JudgesDisplayHint treats as never opened
		/// for skill and rechargeGift.
		/// </summary>
		public int GetOpenTimes(string function)
		{
			for (int i = 0,imax = MenuList.Count; i < imax; i++)
			{
				if(MenuList[i].Function == function)
				{
					return MenuList[i].OpenTimes;
				}	
			}
    
			return 0;
		}
        
		/// <summary>
		/// Keeps only the latest hint per function and applies it at once only if the main city UI
		/// exists; ExcuteSpecialMenuHint can replay the stored values later.
		/// </summary>
		public void SpecialMenuHint(string function,bool hint)
		{
			if (SpecialMenuList.ContainsKey(function))
			{
				SpecialMenuList[function] = hint;
			}
			else
			{
				SpecialMenuList.Add(function, hint);
			}
			if (MainCityFunc.Instance != null)
			{
				MainCityFunc.Instance.SetAreaHint(function, hint);
			}
		
		}
        
		/// <summary>
		/// Functions that were never set report false.
		/// </summary>
		public bool GetSpecialMenuHint(string function)
		{
			if (SpecialMenuList.ContainsKey(function))
			{
				return SpecialMenuList[function];
			}
			return false;
		}
        
		public void ExcuteSpecialMenuHint()
		{
			if (MainCityFunc.Instance != null)
			{
				foreach(var vKeys in  SpecialMenuList.Keys)
				{
					MainCityFunc.Instance.SetAreaHint(vKeys, SpecialMenuList[vKeys]);
				}
			}
		}

		/// <summary>
		/// Clears only the special hints; MenuList and hintList keep their contents.
		/// </summary>
		public void Clear()
		{
			SpecialMenuList.Clear();
		}

		/// <summary>
		/// SERVENDAY with a positive value turns the task hint on but never turns it off.
		/// PRIVILEGECARD turns the recharge hint on or off by its value. Other hint types are
		/// ignored here.
		/// </summary>
		public void ShowMenuHint()
		{
			for(int i = 0;i < hintList.Count ; i++)
			{
				switch(hintList[i].type)
				{
					case profile.HintType.SERVENDAY:
						if(hintList[i].value > 0)
						{
							if (MainCityFunc.Instance != null)
							{
								MainCityFunc.Instance.taskHint.localScale = Vector3.one;
							}
						}
						break;
					case profile.HintType.PRIVILEGECARD:
						if(hintList[i].value > 0)
						{
							if (MainCityFunc.Instance != null)
							{
								MainCityFunc.Instance.rechargeHintBg.transform.localScale = Vector3.one;
							}
						}
						else
						{
							if (MainCityFunc.Instance != null)
							{
								MainCityFunc.Instance.rechargeHintBg.transform.localScale = Vector3.zero;
							}
						}
						break;
						
				}
			}
		}

		/// <summary>
		/// True if any entry of this type has a value above zero; when a type appears more than
		/// once, every one of those entries is checked.
		/// </summary>
		public bool CheckHintByType(profile.HintType type)
		{
			bool ret = false;
			for(int i = 0;i < hintList.Count ; i++)
			{
				if(hintList[i].type == type && hintList[i].value > 0)
				{
					ret = true;
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// Updates every entry of this type; a type not present in hintList is not added, so the
		/// call then changes nothing.
		/// </summary>
		public void SetHintInfoByType(profile.HintType type,int value)
		{
			for(int i = 0;i < hintList.Count ; i++)
			{
				if(hintList[i].type == type)
				{
					hintList[i].value = value;
				}
			}
		}
	}
}
