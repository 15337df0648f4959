/*
 * Runs the "Weapon" GUI frame, which shows upgrade data for two targets: the player character
 * (WeaponMgr.Instance.weapon_Type 1) and the pet (2). The page control switches between them
 * through MovePage. Display code reads WeaponMgr state and s_expression_info rows, keyed by the
 * player's career (or "5" for the pet) and the current grade. Spending mode
 * WeaponMgr.Instance.type chooses the check: 1 compares SoulValue with Denounce, 2 compares
 * CoinValue with Diaminds_Blue. Button handlers check these locally before sending MsgWeapon
 * requests. RegisterEvents sets Instance and subscribes UpdateResLab; UnRegisteEvents undoes each
 * subscription.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Seed
{
	/// <summary>
	/// 神器铸造界面
	/// </summary>
	class WeaponFrame : GUIFrame
	{
		public WeaponFrame()
		{
		}

		/// <summary>
		/// Points at the live frame only between RegisterEvents and UnRegisteEvents, and is null
		/// otherwise.
		/// </summary>
		public static WeaponFrame Instance = null;

		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<WeaponFrame>("Weapon");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("Weapon",false);
		}

		/// <summary>
		/// Each event name added here must match an UnRegisterEvent call below. The window's close
		/// event "Weapon" goes to the same handler as the close button.
		/// </summary>
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("Weapon_Get",Weapon_Get);
			App.game.guiMgr.RegisterEvent("Weapon_GroupGet",Weapon_GroupGet);
			App.game.guiMgr.RegisterEvent("Weapon_Close",Weapon_Close);
			App.game.guiMgr.RegisterEvent("Weapon_AddSoul",Weapon_AddSoul);
			App.game.guiMgr.RegisterEvent("Weapon_Soul",Weapon_Soul);
			App.game.guiMgr.RegisterEvent("Weapon_Coin",Weapon_Coin);
			App.game.guiMgr.RegisterEvent("Weapon_Info",Weapon_Info);
			App.game.guiMgr.RegisterCloseEvent("Weapon",Weapon_Close);

			// UpdateResLab keeps the blue-diamond and Denounce labels current while the frame is
			// open.
			App.game.localUserData.RegisterSyncLab(UpdateResLab);
		}
		
		public override void UnRegisteEvents()
		{	
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("Weapon_Get");
			App.game.guiMgr.UnRegisterEvent("Weapon_GroupGet");
			App.game.guiMgr.UnRegisterEvent("Weapon_Close");
			App.game.guiMgr.UnRegisterEvent("Weapon_AddSoul");
			App.game.guiMgr.UnRegisterEvent("Weapon_Soul");
			App.game.guiMgr.UnRegisterEvent("Weapon_Coin");
			App.game.guiMgr.UnRegisterEvent("Weapon_Info");
			App.game.guiMgr.UnRegisterCloseEvent("Weapon");
			
			App.game.localUserData.UnRegisterSyncLab(UpdateResLab);
		}

		/// <summary>
		/// Closes first and then unregisters, the same order Weapon_Close uses.
		/// </summary>
		private void CloseDialog()
		{
			App.game.guiMgr.CloseFrame("Weapon");
			UnRegister();
		}

		/// <summary>
		/// 初始化
		/// </summary>
		public override void Start()
		{
			base.Start();
			
			// Opening always starts on the character page, whatever page was selected earlier.
			// Later page changes arrive through MovePage.
			WeaponMgr.Instance.weapon_Type = 1;
			Weapon.Instance.itemcontrol.movePageEventCallBack = MovePage;

			UpdateUI();
			
		}
		
		public override void Update()
		{
			base.Update();
		}

		public void UpdateUI()
		{
			Weapon.Instance.bg.SetTexture("lbl_bg");

			// The cost-widget toggle is skipped when coinitem is missing. The two resource labels
			// below are still set.
			if(Weapon.Instance.coinitem!=null)
			{
				if(WeaponMgr.Instance.type==1)//灵魂
				{
					Weapon.Instance.coinitem.coinused.gameObject.SetActive(false);
					Weapon.Instance.coinitem.soulused.gameObject.SetActive(true);
				}
				else if(WeaponMgr.Instance.type==2)//无头
				{
					Weapon.Instance.coinitem.soulused.gameObject.SetActive(false);
					Weapon.Instance.coinitem.coinused.gameObject.SetActive(true);
				}

			}

			// Diaminds_Blue is cast to int before it is formatted.
			Weapon.Instance.coinlabel.text = GetResNumbString((int)App.game.localUserData.Diaminds_Blue);
			Weapon.Instance.pointlabel.text = GetResNumbString(App.game.localUserData.Denounce);
		}

		/// <summary>
		/// Fills the first two page-control entries: index 0 from weapon_role and index 1 from
		/// weapon_pet. The background texture name is the icon name plus "_light". Missing entries
		/// are skipped.
		/// </summary>
		public void UpdateItems()
		{
			for(int i=0;i<2;i++)
			{
				WeaponItem item = Weapon.Instance.itemcontrol.GetItemByIndex(i);
				if(item!=null)
				{
					if(i==0)
					{
						item.icon.SetTexture(WeaponMgr.Instance.weapon_role.icon);
						item.bg.SetTexture(WeaponMgr.Instance.weapon_role.icon+"_light");
						item.name.text = WeaponMgr.Instance.weapon_role.name;
					}
					else
					{
						item.icon.SetTexture(WeaponMgr.Instance.weapon_pet.icon);
						item.bg.SetTexture(WeaponMgr.Instance.weapon_pet.icon+"_light");
						item.name.text = WeaponMgr.Instance.weapon_pet.name;
					}
				}
			}
		}

		public void UpdateReward()
		{
		}

		/// <summary>
		/// Takes the first cost row whose requireCareer and stepNum equal the career (or "5") and
		/// the current grade. value02 goes to the soul label and SoulValue, and value01 to the coin
		/// label and CoinValue. If no row matches, the previous values stay.
		/// </summary>
		public void UpdateCoin()
		{
			if(WeaponMgr.Instance.weapon_Type == 1)
			{
				List<s_expression_info.s_expression_info_data> list = s_expression_info.GetDataByQuery(new string[]{"requireCareer","stepNum"},new string[]{"==","=="},
			                                   		new string[]{App.game.localUserData.Career.ToString(),WeaponMgr.Instance.weapon_role.grade.ToString()});
				if(list.Count>0)
				{
					var data = list[0];
					Weapon.Instance.coinitem.soulvalue.text = data.value02.ToString();
					Weapon.Instance.coinitem.coin.text = data.value01.ToString();
					WeaponMgr.Instance.SoulValue = data.value02;
					WeaponMgr.Instance.CoinValue = data.value01;
				}

				// When the cost is more than the player holds, the "weapon" menu info number is
				// set to 0.
				if(WeaponMgr.Instance.SoulValue > App.game.localUserData.Denounce)
				{
					App.game.localUserData.menuMgr.SetMenuInfoNum("weapon",0);
				}
			}
			else
			{
				List<s_expression_info.s_expression_info_data> list = s_expression_info.GetDataByQuery(new string[]{"requireCareer","stepNum"},new string[]{"==","=="},
				                                                                                       new string[]{"5",WeaponMgr.Instance.weapon_pet.grade.ToString()});
				if(list.Count>0)
				{
					var data = list[0];
					Weapon.Instance.coinitem.soulvalue.text = data.value02.ToString();
					Weapon.Instance.coinitem.coin.text = data.value01.ToString();
					WeaponMgr.Instance.SoulValue = data.value02;
					WeaponMgr.Instance.CoinValue = data.value01;
				}
				if(WeaponMgr.Instance.CoinValue > App.game.localUserData.Diaminds_Blue)
				{
					App.game.localUserData.menuMgr.SetMenuInfoNum("weapon",0);
				}
			}
		}

		/// <summary>
		/// Draws the property rows for the selected target. It mirrors the same steps for the
		/// character and for the pet, using "5" as the pet's career key.
		/// </summary>
		public void UpdateProp()
		{
			if(WeaponMgr.Instance.weapon_Type == 1)//主角
			{
				List<s_expression_info.s_expression_info_data> list = s_expression_info.GetDataByQuery(new string[]{"requireCareer","stepNum"},new string[]{"==","=="},
				                                                                                       new string[]{App.game.localUserData.Career.ToString(),WeaponMgr.Instance.weapon_role.grade.ToString()});
				// No cost row at the current grade leads to the ClearNextRoleProp call before the
				// next-grade rows are drawn.
				if(list.Count==0)
				{
					WeaponMgr.Instance.ClearNextRoleProp();
				}

				// Property type 11 is shown on its own in proplabel and is skipped in the row list
				// below.
				WeaponPropInfo prop = WeaponMgr.Instance.FindRoleProp(11);
				if(prop!=null)
				{
					Weapon.Instance.proplabel.text = prop.value.ToString();
				}

				if(WeaponMgr.Instance.weapon_role.num == 0)
				{
					Weapon.Instance.grade.text = App.game.multiLangMgr.GetText(10295,WeaponMgr.Instance.weapon_role.grade.ToString());
					Weapon.Instance.title.text= App.game.multiLangMgr.GetText(700350);
				}
				else
				{
					Weapon.Instance.grade.text = App.game.multiLangMgr.GetText(10295,WeaponMgr.Instance.weapon_role.grade.ToString());
					Weapon.Instance.title.text= App.game.multiLangMgr.GetText(700350);
				}

				// j counts filled rows separately from i, so skipped entries leave no gaps. For
				// example, types [11,3,5] fill rows 0 and 1.
				int j = 0;
				for(int i=0;i<WeaponMgr.Instance.rolepropList.Count;i++)
				{
					WeaponPropInfo info = (WeaponPropInfo)WeaponMgr.Instance.rolepropList[i];
					if(info.type!=11)
					{
						WeaponPropItem item = Weapon.Instance.GetItemByIndex(j);
				        if(item!=null)
				        {
							float per = 0f;
							item.gameObject.SetActive(true);

							if(info.total>0)
							{
								// The fill fraction is num/total. A zero total leaves it at 0, so
								// there is no division by zero. For example, num 3 and total 12
								// gives 0.25.
								per = 1.0f*info.num / info.total;
							}
							item.Percent = per;
							item.prop.text = info.name+":";
							item.value.text = "+"+info.value.ToString();
							j++;
				        }
						
					}
				}

				// Every next-grade row uses row j as its anchor (the first row after the current
				// list) and is shifted down by 10 + i*offsetY2. For example, i=2 with offsetY2 30
				// gives y-70. If row j does not exist, the whole loop draws nothing.
				for(int i=0;i<WeaponMgr.Instance.nextrolepropList.Count;i++)
				{
					WeaponPropInfo info = (WeaponPropInfo)WeaponMgr.Instance.nextrolepropList[i];
					WeaponPropItem item = Weapon.Instance.GetItemByIndex(j);
					WeaponPropItem nextitem = Weapon.Instance.GetNextItemByIndex(i);
					if(item!=null && nextitem!=null)
					{
						nextitem.gameObject.SetActive(true);
						nextitem.prop.text = info.name+":";

						// Text 10296 is filled with the grade one above the current one.
						nextitem.value.text = App.game.multiLangMgr.GetText(10296,(WeaponMgr.Instance.weapon_role.grade+1).ToString());
						nextitem.gameObject.transform.localPosition = new Vector3(item.gameObject.transform.localPosition.x,item.gameObject.transform.localPosition.y-10-i*Weapon.Instance.offsetY2,0);
					}
				}
			}
			else
			{
				// Pet rows use the fixed career key "5" and title text 700351.
				List<s_expression_info.s_expression_info_data> list = s_expression_info.GetDataByQuery(new string[]{"requireCareer","stepNum"},new string[]{"==","=="},
				                                                                                       new string[]{"5",WeaponMgr.Instance.weapon_pet.grade.ToString()});
				if(list.Count==0)
				{
					WeaponMgr.Instance.ClearNextPetProp();
				}

				WeaponPropInfo prop = WeaponMgr.Instance.FindPetProp(11);
				if(prop!=null)
				{
					Weapon.Instance.proplabel.text = prop.value.ToString();
				}

				if(WeaponMgr.Instance.weapon_pet.num == 0)
				{
					Weapon.Instance.grade.text = App.game.multiLangMgr.GetText(10295,WeaponMgr.Instance.weapon_pet.grade.ToString());
					Weapon.Instance.title.text= App.game.multiLangMgr.GetText(700351);
				}
				else
				{
					Weapon.Instance.grade.text = App.game.multiLangMgr.GetText(10295,WeaponMgr.Instance.weapon_pet.grade.ToString());
					Weapon.Instance.title.text= App.game.multiLangMgr.GetText(700351);
				}

				int j = 0;
				for(int i=0;i<WeaponMgr.Instance.petpropList.Count;i++)
				{
					WeaponPropInfo info = (WeaponPropInfo)WeaponMgr.Instance.petpropList[i];
					if(info.type!=11)
					{
						WeaponPropItem item = Weapon.Instance.GetItemByIndex(j);
				        if(item!=null)
				        {
							float per = 0f;
							item.gameObject.SetActive(true);
							
							if(info.total>0)
							{
								per = 1.0f*info.num / info.total;
							}
							item.Percent = per;
							item.prop.text = info.name+":";
							item.value.text = "+"+info.value.ToString();
							j++;
				        }
						
					}
				}
				
				for(int i=0;i<WeaponMgr.Instance.nextpetpropList.Count;i++)
				{
					WeaponPropInfo info = (WeaponPropInfo)WeaponMgr.Instance.nextpetpropList[i];
					WeaponPropItem item = Weapon.Instance.GetItemByIndex(j);
					WeaponPropItem nextitem = Weapon.Instance.GetNextItemByIndex(i);
					if(item!=null && nextitem!=null)
					{
						nextitem.gameObject.SetActive(true);
						nextitem.prop.text = info.name+":";
						nextitem.value.text = App.game.multiLangMgr.GetText(10296,(WeaponMgr.Instance.weapon_pet.grade+1).ToString());
						nextitem.gameObject.transform.localPosition = new Vector3(item.gameObject.transform.localPosition.x,item.gameObject.transform.localPosition.y-10-i*Weapon.Instance.offsetY2,0);
					}
				}
			}



		}

		public void ResetUI()
		{
			Weapon.Instance.ResetItems();
		}
		
		
		/// <summary>
		/// Saves reward type 1 and the parsed label value before sending the request.
		/// Convert.ToInt32 throws if the label text is not an integer.
		/// </summary>
		private void Weapon_Get(string msg)
		{
			WeaponMgr.Instance.reward_type = 1;
			WeaponMgr.Instance.Value = System.Convert.ToInt32(Weapon.Instance.item.value.text);
			MsgWeapon.ReceiveDailyReward(1);
		}
		private void Weapon_GroupGet(string msg)
		{
			WeaponMgr.Instance.reward_type = 2;
			WeaponMgr.Instance.Value = System.Convert.ToInt32(Weapon.Instance.groupitem.value.text);
			MsgWeapon.ReceiveDailyReward(2);
		}
		/// <summary>
		/// Checks run in order: resource amount for the current spending mode, a nonzero hascount
		/// in mode 2, then the top-grade limit. Each failed check shows a tip and returns without
		/// sending anything.
		/// </summary>
		private void Weapon_AddSoul(string msg)
		{
			string str;
			#region 资源不足
			if(WeaponMgr.Instance.type ==1)//灵魂
			{
				if(WeaponMgr.Instance.SoulValue > App.game.localUserData.Denounce)
				{
					App.game.localUserData.menuMgr.SetMenuInfoNum("weapon",0);
					string name = CommonTools.GetPackageResName(8,0);
					str = App.game.multiLangMgr.GetText(700349,name);
					ObtainTipsFrame.AddStringTip(str);
					return;
				}
			}
			else
			{
				if(WeaponMgr.Instance.CoinValue > App.game.localUserData.Diaminds_Blue)
				{
					App.game.localUserData.menuMgr.SetMenuInfoNum("weapon",0);
					string name = CommonTools.GetPackageResName(3,0);
					str = App.game.multiLangMgr.GetText(700349,name);
					ObtainTipsFrame.AddStringTip(str);

					return;
				}

				if(WeaponMgr.Instance.hascount==0)
				{
					str = App.game.multiLangMgr.GetText(700367);
					ObtainTipsFrame.AddStringTip(str);
					
					return;
				}
			}
			#endregion
			if(WeaponMgr.Instance.weapon_Type == 1)//主角
			{
				// This query uses ">=" on stepNum, so it matches the current grade and all higher
				// ones. Exactly one match means the current grade is the last. For example, with
				// grades up to 10, grade 10 gives one row and grade 9 gives two. At the last
				// grade, reaching its number stops the request with tip 700354.
				List<s_expression_info.s_expression_info_data> list = s_expression_info.GetDataByQuery(new string[]{"requireCareer","stepNum"},new string[]{"==",">="},
				                                                                                       new string[]{App.game.localUserData.Career.ToString(),WeaponMgr.Instance.weapon_role.grade.ToString()});
				if(list.Count==1)
				{
					if(WeaponMgr.Instance.weapon_role.num==list[0].number)
					{
						ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700354));
						return;
					}
				}
				
				// The first argument is the target (1 = character, 2 = pet). The second is true
				// for spending mode 2. Any other type value sends nothing.
				if(WeaponMgr.Instance.type ==1)
				{
					MsgWeapon.ImmitSoul(1,false);
				}
				else if(WeaponMgr.Instance.type ==2)
				{
					MsgWeapon.ImmitSoul(1,true);
				}
			}
			else
			{
				List<s_expression_info.s_expression_info_data> list = s_expression_info.GetDataByQuery(new string[]{"requireCareer","stepNum"},new string[]{"==",">="},
				                                                                                       new string[]{"5",WeaponMgr.Instance.weapon_pet.grade.ToString()});
				
				if(list.Count==1)
				{
					if(WeaponMgr.Instance.weapon_pet.num==list[0].number)
					{
						ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700354));
						return;
					}
				}
				
				if(WeaponMgr.Instance.type ==1)
				{
					MsgWeapon.ImmitSoul(2,false);
				}
				else if(WeaponMgr.Instance.type ==2)
				{
					MsgWeapon.ImmitSoul(2,true);
				}
			}
			
		}
		/// <summary>
		/// Switches only from mode 1 to mode 2 and swaps the visible cost widget. Weapon_Soul does
		/// the reverse.
		/// </summary>
		private void Weapon_Coin(string msg)
		{
			{
				if(WeaponMgr.Instance.type == 1)
				{
					WeaponMgr.Instance.type = 2;
					Weapon.Instance.coinitem.soulused.gameObject.SetActive(false);
					Weapon.Instance.coinitem.coinused.gameObject.SetActive(true);
				}
			}
		}

		private void Weapon_Soul(string msg)
		{
			{
				if(WeaponMgr.Instance.type == 2)
				{
					WeaponMgr.Instance.type = 1;
					Weapon.Instance.coinitem.soulused.gameObject.SetActive(true);
					Weapon.Instance.coinitem.coinused.gameObject.SetActive(false);
				}
			}
		}
		private void Weapon_Close(string msg)
		{
			App.game.guiMgr.CloseFrame("Weapon");
			UnRegister();
		}
		private void Weapon_Info(string msg)
		{
		}

		/// <summary>
		/// Page 1 selects the character and any other page selects the pet. It then resets the rows
		/// and redraws the properties; cost values are not refreshed here.
		/// </summary>
		public void MovePage(int page)
		{
			if(page == 1)
				WeaponMgr.Instance.weapon_Type = 1;
			else 
				WeaponMgr.Instance.weapon_Type = 2;

			Weapon.Instance.ResetItems();
			UpdateProp();
		}

		void UpdateResLab(profile.Sync.SyncType type,int item)
		{
			// Other sync types leave the labels unchanged.
			if(type == profile.Sync.SyncType.BlueDiamond || type == profile.Sync.SyncType.Denounce)
			{
				Weapon.Instance.coinlabel.text = GetResNumbString((int)App.game.localUserData.Diaminds_Blue);
				Weapon.Instance.pointlabel.text = GetResNumbString(App.game.localUserData.Denounce);
			}
		}

		/// <summary>
		/// Values below 10000 are shown as they are. Values from 10000 to 99,999,999 are divided by
		/// 10000 (integer division) with "w" added, so 123456 becomes "12w". Larger values show
		/// "9999w+". Negative values fall into the first branch.
		/// </summary>
		private string GetResNumbString(int numb)
		{
			if(numb < 10000)
			{
				return numb.ToString();
			}
			else if(numb >= 10000 && numb < 100000000)
			{
				return (numb/10000).ToString()+"w";
			}
			else
			{
				return "9999w+";
			}
		}
	}
}
