/*
 * A GUI frame registered under the key "Vip" shows the player's VIP progress and, page by page,
 * the perks and rewards of each VIP level. RegisterEvents publishes the frame through the static
 * Instance and binds the button events to the private handlers; UnRegisteEvents clears both.
 * UpdateCurVipInfo fills the progress bar and level sprites from the local user's Vip level and
 * VipMgr's current info, then calls UpdatePage. UpdatePage redraws the page chosen by
 * VipMgr.Instance.CurVipPage from the s_vip_info table and ends with UpdateButtonState. Page 0 and
 * page 1 both show level 1's data, and the Before and After handlers move CurVipPage and redraw.
 */
using System;
using UnityEngine;

namespace Seed
{
	internal class VipFrame : GUIFrame
	{
		/// <summary>
		/// Set in RegisterEvents and reset to null in UnRegisteEvents, so it is null whenever the
		/// frame's events are not registered.
		/// </summary>
		public static VipFrame Instance = null;
		
		public static void Register()
		{
			// The key "Vip" must match the one used by UnRegisterFrame and CloseFrame below.
			App.game.guiMgr.RegisterFrame<VipFrame>("Vip");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("Vip", false);
		}
		
		public override void RegisterEvents()
		{			
			Instance = this;
			
			App.game.guiMgr.RegisterEvent("Vip_GetItem", Vip_GetItem);
			App.game.guiMgr.RegisterEvent("Vip_Money", Vip_Money);
			App.game.guiMgr.RegisterEvent("Vip_Before", Vip_Before);
			App.game.guiMgr.RegisterEvent("Vip_After", Vip_After);
			App.game.guiMgr.RegisterEvent("Vip_Item", Vip_Item);
		}
		
		/// <summary>
		/// Unbinds the same five event names that RegisterEvents bound.
		/// </summary>
		public override void UnRegisteEvents()
		{
			Instance = null;
			
			App.game.guiMgr.UnRegisterEvent("Vip_GetItem");
			App.game.guiMgr.UnRegisterEvent("Vip_Before");
			App.game.guiMgr.UnRegisterEvent("Vip_After");
			App.game.guiMgr.UnRegisterEvent("Vip_Money");
			App.game.guiMgr.UnRegisterEvent("Vip_Item");
		}
						
		/// <summary>
		/// Closes the frame before unregistering it, the same order Vip_Close uses.
		/// </summary>
		public void CloseDialog()
        {
			App.game.guiMgr.CloseFrame("Vip");
			UnRegister();
        }
		
		public override void Start ()
		{
			base.Start();
		}
	
		public override void Update ()
		{
			base.Update();		
		}
		
		public void MaxVipDiaminds()
		{
		}
		
		public void UpdateCurVipInfo()
		{				
			// The check uses the local user's Vip, but the lookups use VipMgr's CurVipInfo.level.
			// With 10 table rows and Vip 3, 4 < 10 holds, so level 4's value is the target: with
			// value 500 and exp 320, the bar shows 320 of 500 and 180 is passed to text 700569.
			if(App.game.localUserData.Vip + 1 < s_vip_info.GetDataCount())
			{
				s_vip_info.s_vip_info_data temp = s_vip_info.GetDataById(VipMgr.Instance.CurVipInfo.level + 1);
				if(temp != null)
				{
					Vip.Instance.prop.SetExp(VipMgr.Instance.CurVipInfo.exp, temp.value);
					Vip.Instance.prop.needmoney.text = App.game.multiLangMgr.GetText(700569, new string[1]{(temp.value - VipMgr.Instance.CurVipInfo.exp).ToString()});
				}
			}
			else
			{
				// At the top level there is no next level, so the bar is drawn full (value of
				// value) and 0 is formatted into text 700570.
				s_vip_info.s_vip_info_data temp = s_vip_info.GetDataById(VipMgr.Instance.CurVipInfo.level);
				if ( temp!=null)
				{
					Vip.Instance.prop.SetExp(temp.value,temp.value);
					int num = 0;
					Vip.Instance.prop.needmoney.text = App.game.multiLangMgr.GetText(700570, new string[1]{num.ToString()});
				}
			}
			
			// The next sprite always uses Vip + 1, even on the top level.
			Vip.Instance.prop.curV.spriteName = getVipSpriteName(App.game.localUserData.Vip);
			Vip.Instance.prop.nextV.spriteName = getVipSpriteName(App.game.localUserData.Vip + 1);
			
			UpdatePage();
		}
		
		/// <summary>
		/// Picks the level shown on the current page (level 1 for page 0, the page number
		/// otherwise). State 1 shows an enabled claim button, state 2 hides the button and shows
		/// the claimed label, and any other state shows the button disabled. Nothing changes if
		/// VipMgr has no item for that level or the button has no NGUIButtonEvent.
		/// </summary>
		public void UpdateButtonState()
		{
			VipItemInfo temp = null;
			if(VipMgr.Instance.CurVipPage == 0)
			{
				temp = VipMgr.Instance.GetVipItemByLevel(VipMgr.Instance.CurVipPage + 1);		
			}
			else
			{
				temp = VipMgr.Instance.GetVipItemByLevel(VipMgr.Instance.CurVipPage);
			}
			
			if(temp != null)
			{
				NGUIButtonEvent evt = Vip.Instance.prop.GetButton.GetComponent<NGUIButtonEvent>();
                if(evt != null)
                {
					if(temp.state == 1)
					{
						Vip.Instance.prop.GetButton.SetActive(true);
						Vip.Instance.prop.GetedLabel.gameObject.SetActive(false);
						evt.ButtonEnable = true;
					}
					else if(temp.state == 2)
					{
						Vip.Instance.prop.GetButton.SetActive(false);
						Vip.Instance.prop.GetedLabel.gameObject.SetActive(true);
					}
					else
					{
						Vip.Instance.prop.GetButton.SetActive(true);
						Vip.Instance.prop.GetedLabel.gameObject.SetActive(false);
						evt.ButtonEnable = false;
					}
				}
			}			
		}
		
		/// <summary>
		/// Both arrows are turned on first and then hidden case by case. DeleteMails clears the
		/// previous page's perk lines before AddItem adds the new ones, so calling this repeatedly
		/// does not stack lines.
		/// </summary>
		public void UpdatePage()
		{	
			Vip.Instance.left.SetActive(true);
			Vip.Instance.right.SetActive(true);
			
			Vip.Instance.DeleteMails();			
			// Page 0 shows level 1 as current and level 2 as next, and has no left arrow.
			if(VipMgr.Instance.CurVipPage == 0)
			{
				Vip.Instance.left.SetActive(false);				
				Vip.Instance.prop.curVipValue.text = "VIP" + (VipMgr.Instance.CurVipPage + 1).ToString();
				Vip.Instance.prop.nextVipValue.text = "VIP" + (VipMgr.Instance.CurVipPage + 2).ToString();
				
				s_vip_info.s_vip_info_data info = s_vip_info.GetDataById(VipMgr.Instance.CurVipPage + 1);
				if(info != null)
				{
					// txt is a comma-separated list of text ids. Convert.ToInt32 throws on any
					// entry that is not a number, and an empty string skips the loop.
					string itemtext = info.txt;	
					Vip.Instance.VipTitle.text = App.game.multiLangMgr.GetText(info.txt_top);					
					if(itemtext.Length > 0)
					{
						string[] items = itemtext.Split(new char[]{','});
						for(int i = 0; i < items.Length; ++i)
						{
							int param = Convert.ToInt32(items[i]);
							string msg = App.game.multiLangMgr.GetText(param);
							
							Vip.Instance.AddItem(i, msg);
						}
					}
					
					// Reward slots are reset before the fill, so slots with no matching entry stay
					// in their reset state.
					Vip.Instance.ResetRewardItems();
					
					// itemid is a comma-separated list of drop packet ids, and the entry at index
					// i fills reward slot i.
					itemtext = info.itemid;
					if(itemtext.Length > 0)
					{
						string[] items = itemtext.Split(new char[]{','});
						for(int i = 0; i < items.Length; ++i)
						{
							int param = Convert.ToInt32(items[i]);
							s_drop_packet_info.s_drop_packet_info_data temp = s_drop_packet_info.GetDataById(param);
							
							if(temp != null)
							{ 
								string str = string.Empty;
								// Career selects the per-career drop string; any career other than
								// 1 to 4 leaves str empty.
								switch(App.game.localUserData.Career)
                				{
                    			case 1:             
                        			str = temp.hzdropout;
                        			break;
                    			case 2:                
                        			str = temp.hldropout;
                        			break;
                    			case 4:               
                        			str = temp.kndropout;
                        			break;
                    			case 3:            
                       				str = temp.tzdropout;
                        			break;
                				}
								
								// A career string shorter than two characters falls back to the
								// shared packet string.
								if(str.Length < 2)
								{
									str = temp.packet;
								}								

                				// The drop string needs at least three comma-separated numbers,
                				// read as parts[0], parts[1] and parts[2]; with fewer, the slot
                				// keeps its reset state. For "1,2005,30" the tag becomes "2005,1"
                				// and the count shows 30.
                				string[] parts = str.Split(new char[]{','});
                				if(parts.Length > 2)
                				{
                    				int param1 = Convert.ToInt32(parts[0]);
                					int param2 = Convert.ToInt32(parts[1]);
                					int param3 = Convert.ToInt32(parts[2]);
								
									VipItem item = Vip.Instance.GetRewardItemByIndex(i);
									if(item != null)
									{ 
										NGUIButtonEvent btnEvt = item.GetComponent<NGUIButtonEvent>(); 
										if(btnEvt)
										{
											// The tag puts parts[1] first and parts[0] second,
											// matching the "type,iid" layout that Vip_Item splits.
											btnEvt.Tag = param2.ToString() + "," + param1.ToString();
										}
										
										item.gameObject.SetActive(true); 
										item.count.text = CommonTools.NumberFormat(param3); 
										item.icon.SetTexture(CommonTools.GetPackageResIconName(param1, param2));	
										
										// Only a positive parts[1] is looked up in s_item_info for
										// quality and effect; zero or negative gets effect 0. A
										// missing item row leaves the quality and effect as they
										// were.
										if(param2 > 0)
										{
											s_item_info.s_item_info_data info2 = s_item_info.GetDataById(param2);
											if(info2 != null)
											{
												item.SetQuality(info2.quality);
												item.SetEffect(GetEffectIndex(info2.quality));
											}
										}
										else
										{
											item.SetEffect(0);
										}
									}                    				
                				}							
							}
						}
					}
				}
			}
			else
			{
				// Past page 0 the current label shows the page itself, e.g. page 3 reads VIP3
				// here and VIP4 as the next.
				Vip.Instance.prop.curVipValue.text = "VIP" + VipMgr.Instance.CurVipPage.ToString();
				// The next label is set only when a higher table row exists; on the last page the
				// right arrow is hidden instead. Page 1 also hides the left arrow, because
				// Vip_Before never goes below 1.
				if(VipMgr.Instance.CurVipPage + 1 < s_vip_info.GetDataCount())
				{
					Vip.Instance.prop.nextVipValue.text = "VIP" + (VipMgr.Instance.CurVipPage + 1).ToString();
					if(VipMgr.Instance.CurVipPage == 1)
					{
						Vip.Instance.left.SetActive(false);
					}
				}
				else
				{
					Vip.Instance.right.SetActive(false);
				}
				
				// From here on it matches the page 0 branch, keyed by the page's own level instead
				// of level 1.
				s_vip_info.s_vip_info_data info = s_vip_info.GetDataById(VipMgr.Instance.CurVipPage);
				if(info != null)
				{				
					Vip.Instance.VipTitle.text = App.game.multiLangMgr.GetText(info.txt_top);					
					string itemtext = info.txt;	
					if(itemtext.Length > 0)
					{
						string[] items = itemtext.Split(new char[]{','});
						for(int i = 0; i < items.Length; ++i)
						{
							int param = Convert.ToInt32(items[i]);
							string str = App.game.multiLangMgr.GetText(param);
							
							Vip.Instance.AddItem(i, str);
						}
					}
					
					Vip.Instance.ResetRewardItems();
					
					itemtext = info.itemid;
					if(itemtext.Length > 0)
					{
						string[] items = itemtext.Split(new char[]{','});
						for(int i = 0; i < items.Length; ++i)
						{
							int param = Convert.ToInt32(items[i]);
							s_drop_packet_info.s_drop_packet_info_data temp = s_drop_packet_info.GetDataById(param);
							
							if(temp != null)
							{
								string str = string.Empty;
								switch(App.game.localUserData.Career)
                				{
                    			case 1:             
                        			str = temp.hzdropout;
                        			break;
                    			case 2:                
                        			str = temp.hldropout;
                        			break;
                    			case 4:               
                        			str = temp.kndropout;
                        			break;
                    			case 3:            
                       				str = temp.tzdropout;
                        			break;
                				}
								
								if(str.Length < 2)
								{
									str = temp.packet;
								}
								
                				string[] parts = str.Split(new char[]{','});
                				if(parts.Length > 2)
                				{
                    				int param1 = Convert.ToInt32(parts[0]);
                					int param2 = Convert.ToInt32(parts[1]);
                					int param3 = Convert.ToInt32(parts[2]);
									
									VipItem item = Vip.Instance.GetRewardItemByIndex(i);
									if(item != null)
									{ 
										NGUIButtonEvent btnEvt = item.GetComponent<NGUIButtonEvent>(); 
										if(btnEvt)
										{
											btnEvt.Tag = param2.ToString() + "," + param1.ToString();
										}
										
										item.gameObject.SetActive(true); 
										item.count.text = CommonTools.NumberFormat(param3);
										item.icon.SetTexture(CommonTools.GetPackageResIconName(param1, param2));	
										
										if(param2 > 0)
										{
											s_item_info.s_item_info_data info2 = s_item_info.GetDataById(param2);
											if(info2 != null)
											{
												item.SetQuality(info2.quality);
												item.SetEffect(GetEffectIndex(info2.quality));
											}
										}
										else
										{
											item.SetEffect(0);
										}
									}                    				
                				}
							}
						}
					}
				}
			}
			
			// Runs last, so the claim button reflects the page that was just drawn.
			UpdateButtonState();				
		}
			
		/// <summary>
		/// Single-digit levels are zero-padded: 3 gives "vip_03", and 12 gives "vip_12".
		/// </summary>
		private string getVipSpriteName(int vip)
		{
			if(vip < 10)
			{
				return "vip_0"+vip;	
			}	
			else if(vip >= 10)
			{
				return "vip_" + vip; 
			}
			else
			{
				return "vip_00";
			}
		}
		
		/// <summary>
		/// Maps an item quality to an effect slot: normal, green and any unmatched value give 0,
		/// yellow 1, orange 2, purple 3 and blue 4.
		/// </summary>
		public int GetEffectIndex(int quality)
        {
            int index = 0;
            switch ((EquipmentCommon.EquipQuality_E)quality)
            {
                case EquipmentCommon.EquipQuality_E.normal:
					index = 0;
                    break;
                case EquipmentCommon.EquipQuality_E.green:
					index = 0;
                    break;
                case EquipmentCommon.EquipQuality_E.blue:
                    index = 4;
                    break;
                case EquipmentCommon.EquipQuality_E.purple:
					index = 3;
                    break;
                case EquipmentCommon.EquipQuality_E.orange:
                    index = 2;
                    break;
                case EquipmentCommon.EquipQuality_E.yellow:
                    index = 1;
                    break;
                default:
                    index = 0;
                    break;
            }
            return index;
        }
		
		/// <summary>
		/// Claims the level shown on the page (level 1 on page 0), but only if VipMgr holds item
		/// info for that level. The message argument is ignored.
		/// </summary>
		private void Vip_GetItem(string msg)
		{
			if(VipMgr.Instance.CurVipPage == 0)
			{
				VipItemInfo temp = VipMgr.Instance.GetVipItemByLevel(VipMgr.Instance.CurVipPage + 1);		
				if(temp != null)
				{
					MsgGift.ReceiveVipGift(VipMgr.Instance.CurVipPage + 1);
				}
			}
			else
			{
				VipItemInfo temp = VipMgr.Instance.GetVipItemByLevel(VipMgr.Instance.CurVipPage);
				if(temp != null)
				{
					MsgGift.ReceiveVipGift(VipMgr.Instance.CurVipPage);
				}
			}
		}
		
		private void Vip_Item(string msg)
		{
			// Expects "type,iid". int.Parse throws if either field is not a number, and a message
			// without a comma has no index 1.
			int type = int.Parse(msg.Split(new char[1]{','})[0]);
			int iid = int.Parse(msg.Split(new char[1]{','})[1]);
			ToolTipsMgr.Instance.CreateItemTips(type, iid);
		}
		
		private void Vip_Before(string msg)
		{
			// Stops at page 1, so this handler never moves back to page 0.
			if(VipMgr.Instance.CurVipPage > 1)
			{
				VipMgr.Instance.CurVipPage--;
				UpdatePage();
			}
		}
		
		private void Vip_After(string msg)
		{
			// Stops at page count minus 1. With 10 rows, the last page reached is 9.
			if(VipMgr.Instance.CurVipPage + 1 < s_vip_info.GetDataCount())
			{
				VipMgr.Instance.CurVipPage++;
				UpdatePage();
			}
		}
		
		private void Vip_Money(string msg)
		{		
			// Dereferences RechargeTapFrame.Instance without a null check, so the recharge tap
			// frame must already exist.
			RechargeTapFrame.Instance.InterChargeToRecharge(TapIndex.DECLARATION_INDEX);			
		}
		
		/// <summary>
		/// Closes and unregisters this frame, then releases the recharge tap frame if one is open.
		/// </summary>
		private void Vip_Close(string msg)
		{
			App.game.guiMgr.CloseFrame("Vip");	
			UnRegister();
			
			if(RechargeTapFrame.Instance != null)
            {
                RechargeTapFrame.Instance.Release();
            }
		}
	}
}
