/*
 * Runs the equipment window: it binds named GUI events to handlers, reads unlock levels and rate
 * tables from config, and redraws the strengthen, promote, gem synthesis, jewel inlay, devour and
 * gild views from EquipMgr data and the s_* lookup tables. Most handlers store a selection index
 * in a field, then fetch the matching EquipInfo again from EquipMgr and redraw from it. The public
 * Response* methods apply an outcome to local data through those same fields, so each field must
 * still point at the item the request was sent for. mCurClickIndex is shared by the strengthen
 * rows, the promote (orange) rows and the synthesis type rows, so each of those tabs sets it again
 * when entered. Requests go out through MsgEquipment; a tab whose data is not loaded yet sends a
 * request and draws nothing itself.
 */
using System;
using System.Collections.Generic;
namespace Seed
{
	internal class EquipmentFrame : GUIFrame
	{
		/// <summary>
		/// Held and required amount of one promotion resource. mResInfo keeps two: slot 0 for the
		/// synthesis paper and slot 1 for the first material. RefreshEquipOrangeItem fills them and
		/// Equipment_Res reads the item id for its tooltip.
		/// </summary>
		public class ResInfo
		{
			public int itemId;
			public int hasRes;
			public int needRes;
		}
		/// <summary>
		/// Text, rank and item shown in the AwardTip frame after a success. prop1 is only filled
		/// for the all-pieces strengthen award, which carries two bonus properties; the
		/// single-piece and promote awards use prop alone.
		/// </summary>
		public class AwardInfo
		{
			public int itemId;
			public string prop = string.Empty;
			public string prop1 = string.Empty;
			public int rank;
		}
		/// <summary>
		/// Set in RegisterEvents and cleared in UnRegisteEvents. ResponseRemoveStone and
		/// ResponseSetStone also call through it rather than through this.
		/// </summary>
		public static EquipmentFrame Instance = null;
		/// <summary>
		/// Chooses the count ResponseSynthesise applies: true means one combine, false means
		/// canCompoundNum combines. It is set just before each SendSynthesis call, so it must
		/// describe the last request sent.
		/// </summary>
		private bool isOnceSynthesise = true;
		/// <summary>
		/// Selected row, shared by three lists: strengthen rows (role or pet), promote rows and
		/// synthesis type rows. The same number means a different item in each, which is why each
		/// of those tabs sets it to 0 on entry.
		/// </summary>
		private int mCurClickIndex = -1;
		/// <summary>
		/// Index of the selected gem inside diamondList of the synthesis type at mCurClickIndex. It
		/// is set to 0 whenever the type changes or the selected stack is used up.
		/// </summary>
		private int mCurClickDiamondIndex = -1;
		/// <summary>
		/// Selected piece in the jewel tab, read from the role or pet list according to
		/// EquipMgr.mJewelRoleType.
		/// </summary>
		private int mCurJewelClickIndex = -1;
		/// <summary>
		/// Selected socket on that piece. It is also the position sent with set, remove and upgrade
		/// requests, and it is matched against the pos of each jewelList entry.
		/// </summary>
		private int mCurJewelItemClickIndex = -1;
		/// <summary>
		/// Gem id of the last inlay request; ResponseSetStone writes it into the piece's jewelList.
		/// </summary>
		private int mSetJewelItemId = -1;
		/// <summary>
		/// Item id the selected promote piece turns into, the equipId2 of its synthesis row.
		/// RefreshEquipOrangeItem writes it and ResponseProtomeEquip applies it.
		/// </summary>
		private int promoteNextItemId = 0;
		/// <summary>
		/// Combines the selected gem stack allows: Num / quantity with integer division, e.g. 10
		/// gems at quantity 3 give 3. A value of 0 makes both synthesis buttons show a buy prompt
		/// instead of sending.
		/// </summary>
		private int canCompoundNum;
		/// <summary>
		/// ResponseStrength sets this to true just before it redraws; RefreshEquipStrengthItem
		/// passes it to SetLevel and clears it, so only the redraw right after a strengthen sees
		/// true.
		/// </summary>
		private bool isStrength;
		/// <summary>
		/// Share of a base stat added per strength level; Init replaces the default with the config
		/// value. The bonus is ceil(base × rate × powerLv), e.g. 100 × 0.02 × 5 = 10.
		/// </summary>
		private float equipAttributeRate = 0.02f;
		/// <summary>
		/// Combat power rate per slot for role pieces, indexed by smalltype - 1, so smalltypes 1 to
		/// 6 use entries 0 to 5. Init fills all six from config.
		/// </summary>
		private float[] equipRolePosRate = new float[6];
		/// <summary>
		/// Same six slot rates for pet pieces, used when the item's bigtype is not 1.
		/// </summary>
		private float[] equipPetPosRate = new float[6];
		/// <summary>
		/// Selected row in the gild tab; it indexes role equipment only, as the gild tab has no pet
		/// side.
		/// </summary>
		private int mCurGildClickIndex = -1;
		/// <summary>
		/// Both entries stay null until Init creates them, so RefreshEquipOrangeItem depends on
		/// Init having run.
		/// </summary>
		private EquipmentFrame.ResInfo[] mResInfo = new EquipmentFrame.ResInfo[2];
		/// <summary>
		/// Next tier award of the piece on the strengthen panel. RefreshEquipStrengthItem fills it;
		/// ResponseStrength shows it when a strengthen starts a new tier.
		/// </summary>
		private EquipmentFrame.AwardInfo strengthInfo = new EquipmentFrame.AwardInfo();
		/// <summary>
		/// All-pieces award on display, filled by whichever of RefreshAllRoleEquipAward or
		/// RefreshAllPetEquipAward ran last; ResponseStrengthAward shows it.
		/// </summary>
		private EquipmentFrame.AwardInfo strengthAllInfo = new EquipmentFrame.AwardInfo();
		/// <summary>
		/// Next item id and combat gain of the selected promotion, shown by ResponseProtomeEquip.
		/// </summary>
		private EquipmentFrame.AwardInfo promoteAwardInfo = new EquipmentFrame.AwardInfo();
		/// <summary>
		/// Read-only view of the shared selection index for code outside the frame.
		/// </summary>
		public int MCurClickIndex
		{
			get
			{
				return this.mCurClickIndex;
			}
		}
		/// <summary>
		/// Registers the frame type under "Equipment", the same name used by CloseFrame, UnRegister
		/// and the close event.
		/// </summary>
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<EquipmentFrame>("Equipment");
		}
		/// <summary>
		/// Removes the "Equipment" registration, passing false as the manager's second argument.
		/// </summary>
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("Equipment", false);
		}
		/// <summary>
		/// Publishes Instance, then binds each event name to its handler. The names here must match
		/// the ones UnRegisteEvents removes, or a handler would stay bound to a closed frame.
		/// </summary>
		public override void RegisterEvents()
		{
			EquipmentFrame.Instance = this;
			App.game.guiMgr.RegisterEvent("Equipment_Back", new GUIMgr.ButtonEvent(this.Equipment_Back));
			App.game.guiMgr.RegisterEvent("Equipment_ClickItem", new GUIMgr.ButtonEvent(this.Equipment_ClickItem));
			App.game.guiMgr.RegisterEvent("Equip_StrengthTab", new GUIMgr.ButtonEvent(this.Equip_StrengthTab));
			App.game.guiMgr.RegisterEvent("Equip_RoleTab", new GUIMgr.ButtonEvent(this.Equip_RoleTab));
			App.game.guiMgr.RegisterEvent("Equip_PetTab", new GUIMgr.ButtonEvent(this.Equip_PetTab));
			App.game.guiMgr.RegisterEvent("Equip_Jewel_RoleTab", new GUIMgr.ButtonEvent(this.Equip_Jewel_RoleTab));
			App.game.guiMgr.RegisterEvent("Equip_Jewel_PetTab", new GUIMgr.ButtonEvent(this.Equip_Jewel_PetTab));
			App.game.guiMgr.RegisterEvent("Equipment_Strength_Award", new GUIMgr.ButtonEvent(this.Equipment_Strength_Award));
			App.game.guiMgr.RegisterEvent("Equipment_Strength", new GUIMgr.ButtonEvent(this.Equipment_Strength));
			App.game.guiMgr.RegisterEvent("Equipment_OneKeyStrength", new GUIMgr.ButtonEvent(this.Equipment_OneKeyStrength));
			App.game.guiMgr.RegisterEvent("Equip_PromoteTab", new GUIMgr.ButtonEvent(this.Equip_PromoteTab));
			App.game.guiMgr.RegisterEvent("Equipment_ClickOrangeItem", new GUIMgr.ButtonEvent(this.Equipment_ClickOrangeItem));
			App.game.guiMgr.RegisterEvent("Equipment_Res", new GUIMgr.ButtonEvent(this.Equipment_Res));
			App.game.guiMgr.RegisterEvent("Equipment_Protome", new GUIMgr.ButtonEvent(this.Equipment_Protome));
			App.game.guiMgr.RegisterEvent("Equip_SynthesiseTab", new GUIMgr.ButtonEvent(this.Equip_SynthesiseTab));
			App.game.guiMgr.RegisterEvent("Equipment_ClickSynItem", new GUIMgr.ButtonEvent(this.Equipment_ClickSynItem));
			App.game.guiMgr.RegisterEvent("Equipment_ClickDiamondItem", new GUIMgr.ButtonEvent(this.Equipment_ClickDiamondItem));
			App.game.guiMgr.RegisterEvent("Equipment_Once_Synthesise", new GUIMgr.ButtonEvent(this.Equipment_Once_Synthesise));
			App.game.guiMgr.RegisterEvent("Equipment_All_Synthesise", new GUIMgr.ButtonEvent(this.Equipment_All_Synthesise));
			App.game.guiMgr.RegisterEvent("InitEquipStrengthEvent", new GUIMgr.ButtonEvent(this.InitEquipStrengthEvent));
			App.game.guiMgr.RegisterEvent("InitCompoundFinish", new GUIMgr.ButtonEvent(this.InitCompoundFinish));
			App.game.guiMgr.RegisterEvent("RefreshDiamondItemFinish", new GUIMgr.ButtonEvent(this.RefreshDiamondItemFinish));
			App.game.guiMgr.RegisterEvent("Equip_JewelTab", new GUIMgr.ButtonEvent(this.Equip_JewelTab));
			App.game.guiMgr.RegisterEvent("InitEquipJewelEvent", new GUIMgr.ButtonEvent(this.InitEquipJewelEvent));
			App.game.guiMgr.RegisterEvent("Equip_Jewel_ClickItem", new GUIMgr.ButtonEvent(this.Equip_Jewel_ClickItem));
			App.game.guiMgr.RegisterEvent("Equipment_ClickJewelItem", new GUIMgr.ButtonEvent(this.Equipment_ClickJewelItem));
			App.game.guiMgr.RegisterEvent("Equipment_ClickInlayItem", new GUIMgr.ButtonEvent(this.Equipment_ClickInlayItem));
			App.game.guiMgr.RegisterEvent("Equipment_Jewel_Update", new GUIMgr.ButtonEvent(this.Equipment_Jewel_Update));
			App.game.guiMgr.RegisterEvent("Equipment_Jewel_Remove", new GUIMgr.ButtonEvent(this.Equipment_Jewel_Remove));
			App.game.guiMgr.RegisterEvent("RefreshEquipJewelResFinish", new GUIMgr.ButtonEvent(this.RefreshEquipJewelResFinish));
			App.game.guiMgr.RegisterEvent("Equip_devourTab", new GUIMgr.ButtonEvent(this.Equip_devourTab));
			App.game.guiMgr.RegisterEvent("Equip_devourEquTab", new GUIMgr.ButtonEvent(this.Equip_devourEquTab));
			App.game.guiMgr.RegisterEvent("Equip_devourAddItem", new GUIMgr.ButtonEvent(this.Equip_devourAddItem));
			App.game.guiMgr.RegisterEvent("Equip_devourRemoveItem", new GUIMgr.ButtonEvent(this.Equip_devourRemoveItem));
			App.game.guiMgr.RegisterEvent("Equipment_devour", new GUIMgr.ButtonEvent(this.Equipment_devour));
			App.game.guiMgr.RegisterEvent("Equipment_ResItemInitEnd", new GUIMgr.ButtonEvent(this.Equipment_ResItemInitEnd));
			App.game.guiMgr.RegisterEvent("Equipment_GildTab", new GUIMgr.ButtonEvent(this.Equipment_GildTab));
			App.game.guiMgr.RegisterEvent("Equipment_Gild_ClickItem", new GUIMgr.ButtonEvent(this.Equipment_Gild_ClickItem));
			App.game.guiMgr.RegisterEvent("Equipment_Gild", new GUIMgr.ButtonEvent(this.Equipment_Gild));
			App.game.guiMgr.RegisterEvent("Equipment_Proview", new GUIMgr.ButtonEvent(this.Equipment_Proview));
			App.game.guiMgr.RegisterEvent("Equipment_ClickCostItem", new GUIMgr.ButtonEvent(this.Equipment_ClickCostItem));
			App.game.guiMgr.RegisterEvent("Equipment_GoToTreasure", new GUIMgr.ButtonEvent(this.Equipment_GoToTreasure));
			App.game.guiMgr.RegisterEvent("Equipment_BuyDiamond", new GUIMgr.ButtonEvent(this.Equipment_BuyDiamond));
			App.game.guiMgr.RegisterEvent("Equipment_Tips", new GUIMgr.ButtonEvent(this.Equipment_Tips));
			// Hooks ResponseStrength as the strength panel's star effect callback.
			// Equipment.Instance is dereferenced, so the Equipment view must exist when events are
			// registered; UnRegisteEvents sets the callback back to null.
			Equipment.Instance.strength.strengthStarEffect = new global::EquipStrength.StrengthStarEffect(this.ResponseStrength);
			// Closing the window by its close control runs the same path as the back button.
			App.game.guiMgr.RegisterCloseEvent("Equipment", new GUIMgr.ButtonEvent(this.Equipment_Back));
		}
		/// <summary>
		/// Undoes RegisterEvents: the callback is cleared first, then EquipMgr is destroyed and
		/// Instance nulled, then each event name is removed.
		/// </summary>
		public override void UnRegisteEvents()
		{
			Equipment.Instance.strength.strengthStarEffect = null;
			// The equipment data manager goes with the frame. Tab handlers look for empty
			// equipment lists and ask the server again when they find them.
			EquipMgr.DestoryEquipMgr();
			EquipmentFrame.Instance = null;
			App.game.guiMgr.UnRegisterEvent("Equipment_Back");
			App.game.guiMgr.UnRegisterEvent("Equipment_ClickItem");
			App.game.guiMgr.UnRegisterEvent("Equip_StrengthTab");
			App.game.guiMgr.UnRegisterEvent("Equip_RoleTab");
			App.game.guiMgr.UnRegisterEvent("Equip_PetTab");
			App.game.guiMgr.UnRegisterEvent("Equip_Jewel_RoleTab");
			App.game.guiMgr.UnRegisterEvent("Equip_Jewel_PetTab");
			App.game.guiMgr.UnRegisterEvent("Equipment_Strength_Award");
			App.game.guiMgr.UnRegisterEvent("Equipment_Strength");
			App.game.guiMgr.UnRegisterEvent("Equipment_OneKeyStrength");
			App.game.guiMgr.UnRegisterEvent("Equip_PromoteTab");
			App.game.guiMgr.UnRegisterEvent("Equipment_ClickOrangeItem");
			App.game.guiMgr.UnRegisterEvent("Equipment_Res");
			App.game.guiMgr.UnRegisterEvent("Equipment_Protome");
			App.game.guiMgr.UnRegisterEvent("Equip_SynthesiseTab");
			App.game.guiMgr.UnRegisterEvent("Equipment_ClickSynItem");
			App.game.guiMgr.UnRegisterEvent("Equipment_ClickDiamondItem");
			App.game.guiMgr.UnRegisterEvent("Equipment_Once_Synthesise");
			App.game.guiMgr.UnRegisterEvent("Equipment_All_Synthesise");
			App.game.guiMgr.UnRegisterEvent("InitEquipStrengthEvent");
			App.game.guiMgr.UnRegisterEvent("InitCompoundFinish");
			App.game.guiMgr.UnRegisterEvent("RefreshDiamondItemFinish");
			App.game.guiMgr.UnRegisterEvent("Equip_JewelTab");
			App.game.guiMgr.UnRegisterEvent("InitEquipJewelEvent");
			App.game.guiMgr.UnRegisterEvent("Equip_Jewel_ClickItem");
			App.game.guiMgr.UnRegisterEvent("Equipment_ClickJewelItem");
			App.game.guiMgr.UnRegisterEvent("Equipment_ClickInlayItem");
			App.game.guiMgr.UnRegisterEvent("Equipment_Jewel_Update");
			App.game.guiMgr.UnRegisterEvent("Equipment_Jewel_Remove");
			App.game.guiMgr.UnRegisterEvent("RefreshEquipJewelResFinish");
			App.game.guiMgr.UnRegisterEvent("Equip_devourTab");
			App.game.guiMgr.UnRegisterEvent("Equip_devourEquTab");
			App.game.guiMgr.UnRegisterEvent("Equip_devourAddItem");
			App.game.guiMgr.UnRegisterEvent("Equip_devourRemoveItem");
			App.game.guiMgr.UnRegisterEvent("Equipment_devour");
			App.game.guiMgr.UnRegisterEvent("Equipment_ResItemInitEnd");
			App.game.guiMgr.UnRegisterEvent("Equipment_GildTab");
			App.game.guiMgr.UnRegisterEvent("Equipment_Gild_ClickItem");
			App.game.guiMgr.UnRegisterEvent("Equipment_Gild");
			App.game.guiMgr.UnRegisterEvent("Equipment_Proview");
			App.game.guiMgr.UnRegisterEvent("Equipment_ClickCostItem");
			App.game.guiMgr.UnRegisterEvent("Equipment_GoToTreasure");
			App.game.guiMgr.UnRegisterEvent("Equipment_BuyDiamond");
			App.game.guiMgr.UnRegisterEvent("Equipment_Tips");
			App.game.guiMgr.UnRegisterCloseEvent("Equipment");
		}
		/// <summary>
		/// Init runs before anything reads the rate tables or the ResInfo slots. The equipment
		/// alert is then cleared in BagMgr and, when that frame is open, in the main city menu.
		/// </summary>
		public override void Start()
		{
			base.Start();
			this.Init();
			BagMgr.Instance.ClearEquipTip();
			if (MainCityFuncFrame.Instance != null)
			{
				MainCityFuncFrame.Instance.CloseEquipTip();
			}
		}
		public override void Update()
		{
			base.Update();
		}
		/// <summary>
		/// Reads config and sets up the tabs: two six-entry slot rate lists, the base stat rate,
		/// and five unlock levels for promote, synthesis, jewel inlay, devour and gild. Parsing
		/// throws on text that is not a number, and each slot rate list needs at least six
		/// comma-separated values or the loop reads past the array.
		/// </summary>
		private void Init()
		{
			string[] array = SysDef.GetConfig("equip_role_position_rate").Split(new char[]
			{
				','
			});
			// Exactly six entries are read; extra values in the config string are ignored.
			for (int i = 0; i < 6; i++)
			{
				this.equipRolePosRate[i] = float.Parse(array[i]);
			}
			string[] array2 = SysDef.GetConfig("equip_pet_position_rate").Split(new char[]
			{
				','
			});
			for (int j = 0; j < 6; j++)
			{
				this.equipPetPosRate[j] = float.Parse(array2[j]);
			}
			// Replaces the default rate in the field initializer.
			this.equipAttributeRate = float.Parse(SysDef.GetConfig("equip_attribute_rate"));
			// Unlock levels for promote, synthesis, jewel inlay, devour and gild, in that order;
			// each is compared with the player level below.
			int num = int.Parse(SysDef.GetConfig("equip_open_promote"));
			int num2 = int.Parse(SysDef.GetConfig("equip_open_synthesise"));
			int num3 = int.Parse(SysDef.GetConfig("item_equip_gemstone_level"));
			int num4 = int.Parse(SysDef.GetConfig("item_equip_refine_level"));
			int num5 = int.Parse(SysDef.GetConfig("equip_dujin_level"));
			// A tab opens once the player level reaches the gate: a gate of 30 opens at level 30
			// and stays closed at 29. A closed tab stores the level on its UITapGroupItem for
			// display.
			if (num > App.game.localUserData.Level)
			{
				Equipment.Instance.SetOpenPromote(false);
				Equipment.Instance.PromoteLab.GetComponent<UITapGroupItem>().OpenLv = num.ToString();
			}
			else
			{
				Equipment.Instance.SetOpenPromote(true);
			}
			if (num2 > App.game.localUserData.Level)
			{
				Equipment.Instance.SetOpenSynthesise(false);
				Equipment.Instance.SynthesiseLab.GetComponent<UITapGroupItem>().OpenLv = num2.ToString();
			}
			else
			{
				Equipment.Instance.SetOpenSynthesise(true);
			}
			if (num3 > App.game.localUserData.Level)
			{
				Equipment.Instance.SetOpenJewelInlay(false);
				Equipment.Instance.JewelInlayLab.GetComponent<UITapGroupItem>().OpenLv = num3.ToString();
			}
			else
			{
				Equipment.Instance.SetOpenJewelInlay(true);
			}
			if (num4 > App.game.localUserData.Level)
			{
				Equipment.Instance.SetOpenDevour(false);
				Equipment.Instance.devourTagTra.GetComponent<UITapGroupItem>().OpenLv = num4.ToString();
			}
			else
			{
				Equipment.Instance.SetOpenDevour(true);
			}
			if (num5 > App.game.localUserData.Level)
			{
				Equipment.Instance.SetOpenGild(false);
				Equipment.Instance.gildTagTra.GetComponent<UITapGroupItem>().OpenLv = num5.ToString();
			}
			else
			{
				Equipment.Instance.SetOpenGild(true);
			}
			// Fills both ResInfo slots so RefreshEquipOrangeItem can write into them.
			for (int k = this.mResInfo.Length, i = 0; i < k; i++)
			{
				this.mResInfo[i] = new EquipmentFrame.ResInfo();
			}
			// Strength is the first help topic. Each tab handler rewrites this tag, and its values
			// match the cases in ShowTips.
			Equipment.Instance.tipEvent.Tag = "strength";
		}
		/// <summary>
		/// Closes the window, then removes the frame registration so the next open registers again.
		/// </summary>
		private void Equipment_Back(string msg)
		{
			App.game.guiMgr.CloseFrame("Equipment");
			EquipmentFrame.UnRegister();
		}
		/// <summary>
		/// msg is the row index; Convert.ToInt32 throws on text that is not a number. The piece is
		/// read from the role or pet list by mRoleType, propDic is cleared so the property display
		/// starts empty, and the strengthen button state is updated after the redraw.
		/// </summary>
		private void Equipment_ClickItem(string msg)
		{
			this.mCurClickIndex = System.Convert.ToInt32(msg);
			EquipInfo equipInfo = null;
			if (EquipMgr.Instance.mRoleType == EquipRoleTypeE.Role)
			{
				equipInfo = EquipMgr.Instance.GetRoleEquipInfoByIndex(this.mCurClickIndex);
			}
			else
			{
				if (EquipMgr.Instance.mRoleType == EquipRoleTypeE.Pet)
				{
					equipInfo = EquipMgr.Instance.GetPetEquipInfoByIndex(this.mCurClickIndex);
				}
			}
			Equipment.Instance.strength.propDic.Clear();
			this.RefreshEquipStrengthItem(equipInfo);
			EquipmentItems.Instance.SetClickItemEffectByIndex(this.mCurClickIndex);
			EquipMgr.Instance.UpdateEquipStrengthButton();
		}
		/// <summary>
		/// With no role equipment loaded, it records Strength as the pending tab on the role side
		/// and asks the server; otherwise it reopens whichever side was last active.
		/// </summary>
		private void Equip_StrengthTab(string msg)
		{
			if (EquipMgr.Instance.GetRoleEquipInfoCount() == 0)
			{
				EquipMgr.Instance.mEquipType = EquipTypeE.Strength;
				EquipMgr.Instance.mOpenEquipType = EquipRoleTypeE.Role;
				MsgEquipment.SendFindRoleEquip(true);
			}
			else
			{
				if (EquipMgr.Instance.mRoleType == EquipRoleTypeE.Pet)
				{
					this.Equip_PetTab(string.Empty);
				}
				else
				{
					this.InitEquipStrength();
				}
			}
			Equipment.Instance.tipEvent.Tag = "strength";
		}
		/// <summary>
		/// A non-empty msg is the unlock level of a locked tab; it only shows the level hint and
		/// returns. The other tab handlers that test msg follow the same rule.
		/// </summary>
		private void Equip_devourTab(string msg)
		{
			if (!string.IsNullOrEmpty(msg))
			{
				string stringTip = App.game.multiLangMgr.GetText("level_open_func", new string[]
				{
					msg
				});
				ObtainTipsFrame.AddStringTip(stringTip);
				return;
			}
			// Data is fetched in stages: role equipment first, then the refine summary, and the
			// view is only shown once both are present.
			if (EquipMgr.Instance.GetRoleEquipInfoCount() == 0)
			{
				EquipMgr.Instance.mEquipType = EquipTypeE.Devour;
				EquipMgr.Instance.mOpenEquipType = EquipRoleTypeE.Role;
				MsgEquipment.SendFindRoleEquip(true);
			}
			else
			{
				if (!EquipMgr.Instance.hadDevourInfo)
				{
					MsgEquipment.SendRefineSummary();
				}
				else
				{
					EquipMgr.Instance.ShowDevour();
				}
			}
			Equipment.Instance.tipEvent.Tag = "devour";
		}
		/// <summary>
		/// Switches the strengthen view to role pieces and selects the first. The rows are drawn
		/// before mRoleType changes; the detail panel and award are drawn after.
		/// </summary>
		private void Equip_RoleTab(string msg)
		{
			this.RefreshEquipRoleItems();
			EquipMgr.Instance.mRoleType = EquipRoleTypeE.Role;
			this.mCurClickIndex = 0;
			EquipInfo roleEquipInfoByIndex = EquipMgr.Instance.GetRoleEquipInfoByIndex(this.mCurClickIndex);
			Equipment.Instance.strength.propDic.Clear();
			this.RefreshEquipStrengthItem(roleEquipInfoByIndex);
			EquipmentItems.Instance.SetClickItemEffectByIndex(this.mCurClickIndex);
			this.RefreshAllRoleEquipAward();
			// Scrolls the row list back to its starting position.
			EquipmentItems.Instance.transform.localPosition = UnityEngine.Vector3.zero;
		}
		/// <summary>
		/// Same steps as the role tab for the pet list. The pet rows are sorted inside
		/// RefreshEquipPetItems, so index 0 is the first piece after sorting.
		/// </summary>
		private void Equip_PetTab(string msg)
		{
			if (!string.IsNullOrEmpty(msg))
			{
				string stringTip = App.game.multiLangMgr.GetText("level_open_func", new string[]
				{
					msg
				});
				ObtainTipsFrame.AddStringTip(stringTip);
				return;
			}
			this.RefreshEquipPetItems();
			EquipMgr.Instance.mRoleType = EquipRoleTypeE.Pet;
			this.mCurClickIndex = 0;
			EquipInfo petEquipInfoByIndex = EquipMgr.Instance.GetPetEquipInfoByIndex(this.mCurClickIndex);
			Equipment.Instance.strength.propDic.Clear();
			this.RefreshEquipStrengthItem(petEquipInfoByIndex);
			EquipmentItems.Instance.SetClickItemEffectByIndex(this.mCurClickIndex);
			this.RefreshAllPetEquipAward();
			EquipmentItems.Instance.transform.localPosition = UnityEngine.Vector3.zero;
		}
		/// <summary>
		/// Acts only while the jewel tab is active. It resets both the piece and the socket
		/// selection to 0 before drawing the sockets.
		/// </summary>
		private void Equip_Jewel_RoleTab(string msg)
		{
			if (EquipMgr.Instance.mEquipType != EquipTypeE.Jewel)
			{
				return;
			}
			this.RefreshEquipJewelRoleItems();
			EquipMgr.Instance.mJewelRoleType = EquipRoleTypeE.Role;
			this.mCurJewelClickIndex = 0;
			this.mCurJewelItemClickIndex = 0;
			this.RefreshEquipJewelItem();
			EquipJewelItems.Instance.SetClickItemEffectByIndex(this.mCurJewelClickIndex);
			EquipJewelItems.Instance.transform.localPosition = UnityEngine.Vector3.zero;
		}
		/// <summary>
		/// Pet side of the jewel tab. Unlike Equip_Jewel_RoleTab it does not check mEquipType, but
		/// it does check msg for a locked tab.
		/// </summary>
		private void Equip_Jewel_PetTab(string msg)
		{
			if (!string.IsNullOrEmpty(msg))
			{
				string stringTip = App.game.multiLangMgr.GetText("level_open_func", new string[]
				{
					msg
				});
				ObtainTipsFrame.AddStringTip(stringTip);
				return;
			}
			this.RefreshEquipJewelPetItems();
			EquipMgr.Instance.mJewelRoleType = EquipRoleTypeE.Pet;
			this.mCurJewelClickIndex = 0;
			this.mCurJewelItemClickIndex = 0;
			this.RefreshEquipJewelItem();
			EquipJewelItems.Instance.SetClickItemEffectByIndex(this.mCurJewelClickIndex);
			EquipJewelItems.Instance.transform.localPosition = UnityEngine.Vector3.zero;
		}
		/// <summary>
		/// Claims the all-pieces strengthen award for the side on display; every type other than
		/// Pet counts as the role side. ResponseStrengthAward is the local step that advances the
		/// claimed rank.
		/// </summary>
		private void Equipment_Strength_Award(string msg)
		{
			bool isRole = false;
			if (EquipMgr.Instance.mRoleType == EquipRoleTypeE.Pet)
			{
				isRole = false;
			}
			else
			{
				isRole = true;
			}
			MsgEquipment.SendReceivePowerReward(isRole);
		}
		/// <summary>
		/// Checks one strengthen step before sending it. The cost comes from the strengthen table
		/// row for powerLv + 1 with the item's bigtype and smalltype. Checks run in the order
		/// level, material, coin, and the first failure shows its message and returns.
		/// </summary>
		private void Equipment_Strength(string msg)
		{
			EquipInfo equipInfo = null;
			bool isRole = false;
			if (EquipMgr.Instance.mRoleType == EquipRoleTypeE.Pet)
			{
				equipInfo = EquipMgr.Instance.GetPetEquipInfoByIndex(this.mCurClickIndex);
				isRole = false;
			}
			else
			{
				equipInfo = EquipMgr.Instance.GetRoleEquipInfoByIndex(this.mCurClickIndex);
				isRole = true;
			}
			// The strengthen table must hold a row for the next level; only the first matching row
			// is read, and an empty result throws at index 0.
			s_item_info.s_item_info_data dataById = s_item_info.GetDataById(equipInfo.itemId);
			List<s_equip_strengthen_info.s_equip_strengthen_info_data> dataByQuery = s_equip_strengthen_info.GetDataByQuery(new string[]
			{
				"level",
				"bigType",
				"smallType"
			}, new string[]
			{
				"==",
				"==",
				"=="
			}, new string[]
			{
				(equipInfo.powerLv + 1).ToString(),
				dataById.bigtype.ToString(),
				dataById.smalltype.ToString()
			});
			int gold = dataByQuery[0].gold;
			int item = dataByQuery[0].item;
			int itemquantity = dataByQuery[0].itemquantity;
			// The strength level may not pass the player level: at powerLv 19 the next level is
			// 20, so a level 19 player gets only the hint with 20 in it.
			if (equipInfo.powerLv + 1 > App.game.localUserData.Level)
			{
				string stringTip = App.game.multiLangMgr.GetText("bag_requiredleveltint", new string[]
				{
					(equipInfo.powerLv + 1).ToString()
				});
				ObtainTipsFrame.AddStringTip(stringTip);
				return;
			}
			// EquipMgr.GetItemById returns a held count here, compared with the quantity the row
			// needs.
			int itemById = EquipMgr.Instance.GetItemById(item);
			if (itemquantity > itemById)
			{
				// Short of material: a buy prompt tagged "strength" opens, and the coin check is
				// not reached.
				CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText(21000258, null), App.game.multiLangMgr.GetText(21000268, null), "strength");
				return;
			}
			// Short of coin: a buy prompt tagged "gold" opens.
			if (gold > App.game.localUserData.Coin)
			{
				CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText(21000257, null), App.game.multiLangMgr.GetText(21000268, null), "gold");
				return;
			}
			// Only the item id and side are sent; the server's answer reaches ResponseStrength
			// through the star effect callback set in RegisterEvents.
			MsgEquipment.SendPowerEquip(equipInfo.itemId, isRole);
		}
		/// <summary>
		/// Same first-step checks as Equipment_Strength. If the first step passes, it walks up the
		/// following levels and adds their costs, then opens EquipOneKeyStrengthFrame with the
		/// totals, both material pairs, and the start and end levels.
		/// </summary>
		private void Equipment_OneKeyStrength(string msg)
		{
			EquipInfo equipInfo = null;
			bool isRole = false;
			if (EquipMgr.Instance.mRoleType == EquipRoleTypeE.Pet)
			{
				equipInfo = EquipMgr.Instance.GetPetEquipInfoByIndex(this.mCurClickIndex);
				isRole = false;
			}
			else
			{
				equipInfo = EquipMgr.Instance.GetRoleEquipInfoByIndex(this.mCurClickIndex);
				isRole = true;
			}
			s_item_info.s_item_info_data dataById = s_item_info.GetDataById(equipInfo.itemId);
			List<s_equip_strengthen_info.s_equip_strengthen_info_data> dataByQuery = s_equip_strengthen_info.GetDataByQuery(new string[]
			{
				"level",
				"bigType",
				"smallType"
			}, new string[]
			{
				"==",
				"==",
				"=="
			}, new string[]
			{
				(equipInfo.powerLv + 1).ToString(),
				dataById.bigtype.ToString(),
				dataById.smalltype.ToString()
			});
			int num = dataByQuery[0].gold;
			int num2 = dataByQuery[0].item;
			int num3 = dataByQuery[0].itemquantity;
			if (equipInfo.powerLv + 1 > App.game.localUserData.Level)
			{
				string stringTip = App.game.multiLangMgr.GetText("bag_requiredleveltint", new string[]
				{
					(equipInfo.powerLv + 1).ToString()
				});
				ObtainTipsFrame.AddStringTip(stringTip);
				return;
			}
			// The first step's material check uses the count held now; later steps compare each
			// level's own quantity with the held count, not with the running total.
			int itemById = EquipMgr.Instance.GetItemById(num2);
			if (num3 > itemById)
			{
				CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText(21000258, null), App.game.multiLangMgr.GetText(21000268, null), "strength");
				return;
			}
			if (num > App.game.localUserData.Coin)
			{
				CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText(21000257, null), App.game.multiLangMgr.GetText(21000268, null), "gold");
				return;
			}
			// Running totals: num is the coin sum and num3 the material sum. num8 is the offset of
			// the level being tested, starting at powerLv + 2. num5 and num6 are the material of
			// the last level looked at, the first one's until the walk reads another.
			int num4 = 0;
			int num5 = num2;
			int num6 = num3;
			int num7 = equipInfo.powerLv + 1;
			int num8 = 2;
			while (true)
			{
				num7 = equipInfo.powerLv + num8;
				dataByQuery = s_equip_strengthen_info.GetDataByQuery(new string[]
				{
					"level",
					"bigType",
					"smallType"
				}, new string[]
				{
					"==",
					"==",
					"=="
				}, new string[]
				{
					num7.ToString(),
					dataById.bigtype.ToString(),
					dataById.smalltype.ToString()
				});
				// The walk stops when the candidate level passes the player level. num5 and num6
				// then keep the material of the last level that passed.
				if (num7 > App.game.localUserData.Level)
				{
					break;
				}
				// Each later step's gold is compared alone with the player's coin, while num holds
				// the sum.
				num5 = dataByQuery[0].item;
				num6 = dataByQuery[0].itemquantity;
				itemById = EquipMgr.Instance.GetItemById(num5);
				if (num6 > itemById)
				{
					break;
				}
				num4 = dataByQuery[0].gold;
				if (num4 > App.game.localUserData.Coin)
				{
					break;
				}
				num += num4;
				// num3 only grows for levels that use the same item as the first step. For other
				// levels only num5 and num6 carry that level's item and amount.
				if (num2 == num5)
				{
					num3 += num6;
				}
				// Tier boundaries are 21, 31, 41 and so on, where (level - 1) % 10 == 0. The walk
				// never crosses one, so each one-key request ends on a tier start at most. num8 is
				// counted first, so powerLv + num8 - 1 is the level reached either way.
				num8++;
				if (num7 > 10 && (num7 - 1) % 10 == 0)
				{
					break;
				}
			}
			// Example: powerLv 12, player level 14, enough of everything. The first step to 13
			// sets num. num8 = 2 tests 14, which passes and is added; num8 becomes 3. Level 15 is
			// above 14, so the walk stops and the end level is 12 + 3 - 1 = 14.
			EquipOneKeyStrengthFrame.Register();
			App.game.guiMgr.ShowFrame("EquipOneKeyStrength", false);
			// Arguments: item id, side, total coin, first material id and total, last material id
			// and amount, start level and end level.
			EquipOneKeyStrengthFrame.Instance.Init(equipInfo.itemId, isRole, num, num2, num3, num5, num6, equipInfo.powerLv, equipInfo.powerLv + num8 - 1);
		}
		/// <summary>
		/// Asks the server for equipment when the promote list is empty, with Promote stored as the
		/// pending tab; otherwise it draws the promote view from the loaded list.
		/// </summary>
		private void Equip_PromoteTab(string msg)
		{
			if (!string.IsNullOrEmpty(msg))
			{
				string stringTip = App.game.multiLangMgr.GetText("level_open_func", new string[]
				{
					msg
				});
				ObtainTipsFrame.AddStringTip(stringTip);
				return;
			}
			if (EquipMgr.Instance.GetPromoteEquipInfoCount() == 0)
			{
				EquipMgr.Instance.mEquipType = EquipTypeE.Promote;
				MsgEquipment.SendFindRoleEquip(true);
			}
			else
			{
				this.InitEquipPromote();
			}
		}
		/// <summary>
		/// Sets the mode to Jewel and rebuilds the diamond info before any drawing.
		/// RefreshEquipJewelItem searches that info for gems that fit each socket.
		/// </summary>
		private void Equip_JewelTab(string msg)
		{
			if (!string.IsNullOrEmpty(msg))
			{
				string stringTip = App.game.multiLangMgr.GetText("level_open_func", new string[]
				{
					msg
				});
				ObtainTipsFrame.AddStringTip(stringTip);
				return;
			}
			EquipMgr.Instance.mEquipType = EquipTypeE.Jewel;
			EquipMgr.Instance.ClearDiamonds();
			EquipMgr.Instance.FillDiamondsEquipInfo();
			if (EquipMgr.Instance.GetRoleEquipInfoCount() == 0)
			{
				EquipMgr.Instance.mOpenJewelEquipType = EquipRoleTypeE.Role;
				MsgEquipment.SendFindRoleEquip(true);
			}
			else
			{
				// Six socket rows are created only the first time; after that
				// RefreshEquipJewelItem resizes them from the item's GemstoneType.
				if (EquipmentInlayItems.Instance.EquipmentInlayItemsList.Count == 0)
				{
					EquipmentInlayItems.Instance.CreateItems(6);
				}
				// Reopens whichever side was last active, then refreshes EquipMgr's jewel upgrade
				// state for the role pieces.
				if (EquipMgr.Instance.mJewelRoleType == EquipRoleTypeE.Pet)
				{
					this.Equip_Jewel_PetTab(string.Empty);
				}
				else
				{
					this.InitEquipJewel();
				}
				EquipMgr.Instance.UpdateRoleEquipJewelStrengthState();
			}
			Equipment.Instance.tipEvent.Tag = "diamond";
		}
		/// <summary>
		/// msg indexes the promote list. Only the detail panel and the highlight change; the rows
		/// keep their content.
		/// </summary>
		private void Equipment_ClickOrangeItem(string msg)
		{
			this.mCurClickIndex = System.Convert.ToInt32(msg);
			EquipInfo promoteEquipInfoByIndex = EquipMgr.Instance.GetPromoteEquipInfoByIndex(this.mCurClickIndex);
			this.RefreshEquipOrangeItem(promoteEquipInfoByIndex);
			EquipmentOrangeItems.Instance.SetClickItemEffectByIndex(this.mCurClickIndex);
		}
		/// <summary>
		/// msg 0 anchors the tooltip at the book icon and any other value at Res1Icon. The same
		/// number indexes mResInfo, so only 0 and 1 are valid.
		/// </summary>
		private void Equipment_Res(string msg)
		{
			Debuger.Log("Equipment_Res");
			int num = int.Parse(msg);
			if (num == 0)
			{
				ToolTipsMgr.Instance.CreateItemTips(this.mResInfo[num].itemId, Equipment.Instance.promote.BookIcon.transform.position, 5);
			}
			else
			{
				ToolTipsMgr.Instance.CreateItemTips(this.mResInfo[num].itemId, Equipment.Instance.promote.Res1Icon.transform.position, 5);
			}
		}
		/// <summary>
		/// Sends promotion of the selected promote row. A bigtype of 1 is sent as role and any
		/// other bigtype as pet; ResponseProtomeEquip applies the result.
		/// </summary>
		private void Equipment_Protome(string msg)
		{
			Debuger.Log("Equipment_Protome");
			EquipInfo promoteEquipInfoByIndex = EquipMgr.Instance.GetPromoteEquipInfoByIndex(this.mCurClickIndex);
			bool isRole = false;
			s_item_info.s_item_info_data dataById = s_item_info.GetDataById(promoteEquipInfoByIndex.itemId);
			if (dataById.bigtype == 1)
			{
				isRole = true;
			}
			else
			{
				isRole = false;
			}
			MsgEquipment.SendPromoteEquip(promoteEquipInfoByIndex.itemId, isRole);
		}
		/// <summary>
		/// Rebuilds the diamond info, lists its types and selects the first. With no types, the gem
		/// rows are cleared and the material slots, product icon and count are reset to empty with
		/// the quality 1 background.
		/// </summary>
		private void Equip_SynthesiseTab(string msg)
		{
			if (!string.IsNullOrEmpty(msg))
			{
				string stringTip = App.game.multiLangMgr.GetText("level_open_func", new string[]
				{
					msg
				});
				ObtainTipsFrame.AddStringTip(stringTip);
				return;
			}
			// Clear then fill, so types that no longer exist drop out before InitCompound counts
			// them.
			EquipMgr.Instance.ClearDiamonds();
			EquipMgr.Instance.FillDiamondsEquipInfo();
			this.InitCompound();
			this.mCurClickIndex = 0;
			int diamondsEquipInfoCount = EquipMgr.Instance.GetDiamondsEquipInfoCount();
			if (diamondsEquipInfoCount > 0)
			{
				this.RefreshCompoundItem();
			}
			else
			{
				EquipmentDiamondItems.Instance.ClearDiamondsInfo();
				EquipmentDiamondItems.Instance.ClearItems();
				string itemQualityBg = CommonTools.GetItemQualityBg(1);
				// Four material slots are reset here; RefreshDiamondItem resets however many
				// ResIcon holds.
				for (int i = 0; i < 4; i++)
				{
					Equipment.Instance.synthesise.ResIcon[i].SetTexture(string.Empty);
					Equipment.Instance.synthesise.SetResIconBg(i, itemQualityBg);
				}
				Equipment.Instance.synthesise.UpIcon.SetTexture(string.Empty);
				Equipment.Instance.synthesise.SetUpNum(0);
				Equipment.Instance.synthesise.SetUpIconBg(CommonTools.GetItemQualityBg(1));
			}
			Equipment.Instance.tipEvent.Tag = "synthesise";
		}
		/// <summary>
		/// msg is a diamond type, not a row index. It is mapped to the first row with that type;
		/// when no row matches, mCurClickIndex keeps its previous value.
		/// </summary>
		private void Equipment_ClickSynItem(string msg)
		{
			int type = System.Convert.ToInt32(msg);
			for (int i = EquipmentSynItems.Instance.EquipmentSynItemsList.Count, j = 0; j < i; j++)
			{
				if (type == EquipmentSynItems.Instance.EquipmentSynItemsList[j].type)
				{
					this.mCurClickIndex = j;
					break;
				}
			}
			this.RefreshCompoundItem();
		}
		/// <summary>
		/// Only a gem that has a compound recipe, a row whose frontid is this item, can be
		/// selected. A gem without one shows a hint and keeps the previous selection; otherwise
		/// only the material panel is redrawn, not the gem list.
		/// </summary>
		private void Equipment_ClickDiamondItem(string msg)
		{
			int num = System.Convert.ToInt32(msg);
			EquipDiamond diamondInfoByIndex = EquipMgr.Instance.GetDiamondInfoByIndex(this.mCurClickIndex, num);
			List<s_compound_info.s_compound_info_data> dataByQuery = s_compound_info.GetDataByQuery(new string[]
			{
				"frontid"
			}, new string[]
			{
				"=="
			}, new string[]
			{
				diamondInfoByIndex.itemId.ToString()
			});
			if (dataByQuery.Count == 0)
			{
				string stringTip = App.game.multiLangMgr.GetText("equip_is_top_diamond", null);
				ObtainTipsFrame.AddStringTip(stringTip);
				return;
			}
			this.mCurClickDiamondIndex = num;
			this.RefreshDiamondItem(false);
		}
		/// <summary>
		/// With nothing to combine, the prompt depends on the recipe type: type 2 opens the buy
		/// prompt tagged "strength", type 6 the one tagged "diamond", and any other type shows
		/// nothing. Otherwise it requests one combine of the gem into its queenid product.
		/// </summary>
		private void Equipment_Once_Synthesise(string msg)
		{
			EquipDiamond diamondInfoByIndex = EquipMgr.Instance.GetDiamondInfoByIndex(this.mCurClickIndex, this.mCurClickDiamondIndex);
			List<s_compound_info.s_compound_info_data> dataByQuery = s_compound_info.GetDataByQuery(new string[]
			{
				"frontid"
			}, new string[]
			{
				"=="
			}, new string[]
			{
				diamondInfoByIndex.itemId.ToString()
			});
			// canCompoundNum comes from the last RefreshDiamondItem, so it matches the gem
			// selected then.
			if (0 >= this.canCompoundNum)
			{
				if (dataByQuery[0].type == 2)
				{
					CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText(21000259, null), App.game.multiLangMgr.GetText(21000268, null), "strength");
				}
				else
				{
					if (dataByQuery[0].type == 6)
					{
						CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText(21000259, null), App.game.multiLangMgr.GetText(21000268, null), "diamond");
					}
				}
				return;
			}
			// Set before sending so ResponseSynthesise applies a count of 1.
			this.isOnceSynthesise = true;
			MsgEquipment.SendSynthesis(dataByQuery[0].type, dataByQuery[0].queenid, 1);
		}
		/// <summary>
		/// Same checks as the single combine, but it asks for canCompoundNum combines. With 10 gems
		/// at quantity 3 it requests 3, which leaves 1 gem.
		/// </summary>
		private void Equipment_All_Synthesise(string msg)
		{
			EquipDiamond diamondInfoByIndex = EquipMgr.Instance.GetDiamondInfoByIndex(this.mCurClickIndex, this.mCurClickDiamondIndex);
			List<s_compound_info.s_compound_info_data> dataByQuery = s_compound_info.GetDataByQuery(new string[]
			{
				"frontid"
			}, new string[]
			{
				"=="
			}, new string[]
			{
				diamondInfoByIndex.itemId.ToString()
			});
			if (0 >= this.canCompoundNum)
			{
				if (dataByQuery[0].type == 2)
				{
					CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText(21000259, null), App.game.multiLangMgr.GetText(21000268, null), "strength");
				}
				else
				{
					if (dataByQuery[0].type == 6)
					{
						CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText(21000259, null), App.game.multiLangMgr.GetText(21000268, null), "diamond");
					}
				}
				return;
			}
			// Set before sending so ResponseSynthesise applies canCompoundNum combines.
			this.isOnceSynthesise = false;
			MsgEquipment.SendSynthesis(dataByQuery[0].type, dataByQuery[0].queenid, this.canCompoundNum);
		}
		private void InitEquipStrengthEvent(string msg)
		{
		}
		private void InitEquipJewelEvent(string msg)
		{
		}
		/// <summary>
		/// Choosing another piece moves the socket selection back to the first socket before the
		/// redraw.
		/// </summary>
		private void Equip_Jewel_ClickItem(string msg)
		{
			this.mCurJewelClickIndex = System.Convert.ToInt32(msg);
			this.mCurJewelItemClickIndex = 0;
			this.RefreshEquipJewelItem();
			EquipJewelItems.Instance.SetClickItemEffectByIndex(this.mCurJewelClickIndex);
		}
		/// <summary>
		/// msg indexes the list of bag gems that fit the selected socket. After checking the gem's
		/// required level it sends an inlay request for the socket mCurJewelItemClickIndex on the
		/// selected piece.
		/// </summary>
		private void Equipment_ClickJewelItem(string msg)
		{
			int num = int.Parse(msg);
			int itemId = EquipmentJewelItems.Instance.EquipmentJewelItemsList[num].itemId;
			bool isRole = true;
			if (EquipMgr.Instance.mJewelRoleType == EquipRoleTypeE.Pet)
			{
				isRole = false;
			}
			// Level hint arguments: requireLevel and requireLevel / 10 + 1, so a gem at 35 passes
			// 35 and 4.
			s_item_info.s_item_info_data dataById = s_item_info.GetDataById(itemId);
			if (dataById.requireLevel > App.game.localUserData.Level)
			{
				string stringTip = App.game.multiLangMgr.GetText("hint_equip_jewel_need_level", new string[]
				{
					dataById.requireLevel.ToString(),
					(dataById.requireLevel / 10 + 1).ToString()
				});
				ObtainTipsFrame.AddStringTip(stringTip);
				return;
			}
			// The piece's smalltype, not its index, identifies it in the request.
			EquipInfo equipInfo = null;
			if (EquipMgr.Instance.mJewelRoleType == EquipRoleTypeE.Role)
			{
				equipInfo = EquipMgr.Instance.GetRoleEquipInfoByIndex(this.mCurJewelClickIndex);
			}
			else
			{
				if (EquipMgr.Instance.mJewelRoleType == EquipRoleTypeE.Pet)
				{
					equipInfo = EquipMgr.Instance.GetPetEquipInfoByIndex(this.mCurJewelClickIndex);
				}
			}
			dataById = s_item_info.GetDataById(equipInfo.itemId);
			// Remembered so ResponseSetStone can write the gem into the piece's jewelList.
			this.mSetJewelItemId = itemId;
			MsgEquipment.SendSetStone(isRole, dataById.smalltype, this.mCurJewelItemClickIndex, itemId);
		}
		/// <summary>
		/// Selects a socket unless its chain marker is enabled; in that case the previous index is
		/// restored and nothing is redrawn.
		/// </summary>
		private void Equipment_ClickInlayItem(string msg)
		{
			int num = this.mCurJewelItemClickIndex;
			this.mCurJewelItemClickIndex = int.Parse(msg);
			if (EquipmentInlayItems.Instance.EquipmentInlayItemsList[this.mCurJewelItemClickIndex].chain.enabled)
			{
				this.mCurJewelItemClickIndex = num;
				return;
			}
			EquipmentInlayItems.Instance.SetClickItemEffectByIndex(this.mCurJewelItemClickIndex);
			// Button mode for the popup: 0 for an empty socket, 1 for a filled socket, 2 for a
			// filled socket whose gem has a recipe and of which the bag holds at least 3.
			int num2 = 0;
			if (EquipmentInlayItems.Instance.EquipmentInlayItemsList[this.mCurJewelItemClickIndex].ItemId != -1)
			{
				num2 = 1;
				List<s_compound_info.s_compound_info_data> dataByQuery = s_compound_info.GetDataByQuery(new string[]
				{
					"frontid"
				}, new string[]
				{
					"=="
				}, new string[]
				{
					EquipmentInlayItems.Instance.EquipmentInlayItemsList[this.mCurJewelItemClickIndex].ItemId.ToString()
				});
				if (dataByQuery.Count > 0 && BagMgr.Instance.GetItemNumById(EquipmentInlayItems.Instance.EquipmentInlayItemsList[this.mCurJewelItemClickIndex].ItemId) >= 3)
				{
					num2 = 2;
				}
			}
			Equipment.Instance.jewelInlay.SetBtn(num2);
			// Below the level stored in config row 30005, the upgrade button is hidden by zero
			// scale and the remove button moves to the upgrade button's place.
			if (int.Parse(s_config_info.GetDataById(30005).number) > App.game.localUserData.Level)
			{
				Equipment.Instance.jewelInlay.updateBtn.transform.localScale = UnityEngine.Vector3.zero;
				Equipment.Instance.jewelInlay.removeBtn.transform.localPosition = new UnityEngine.Vector3(0f, 94f, 0f);
			}
			// The popup is placed on the socket in world space, then moved by a fixed offset in
			// local space; the order matters because the offset is added to the local position
			// that results.
			Equipment.Instance.jewelInlay.btn.transform.position = EquipmentInlayItems.Instance.EquipmentInlayItemsList[this.mCurJewelItemClickIndex].transform.position;
			UnityEngine.Vector3 localPosition = Equipment.Instance.jewelInlay.btn.transform.localPosition;
			localPosition += new UnityEngine.Vector3(204f, -103.9f, 0f);
			Equipment.Instance.jewelInlay.btn.transform.localPosition = localPosition;
			// The gem list is rebuilt for the new socket's gem type.
			this.RefreshEquipJewelResItem();
		}
		/// <summary>
		/// Opens the upgrade frame and hands it the piece index, the gem in the socket, the side,
		/// the piece's smalltype and the socket index.
		/// </summary>
		private void Equipment_Jewel_Update(string msg)
		{
			EquipJewelUpFrame.Register();
			App.game.guiMgr.ShowFrame("EquipJewelUp", false);
			bool isRole = true;
			if (EquipMgr.Instance.mJewelRoleType == EquipRoleTypeE.Pet)
			{
				isRole = false;
			}
			int itemId = EquipmentInlayItems.Instance.EquipmentInlayItemsList[this.mCurJewelItemClickIndex].ItemId;
			EquipInfo equipInfo = null;
			if (EquipMgr.Instance.mJewelRoleType == EquipRoleTypeE.Role)
			{
				equipInfo = EquipMgr.Instance.GetRoleEquipInfoByIndex(this.mCurJewelClickIndex);
			}
			else
			{
				if (EquipMgr.Instance.mJewelRoleType == EquipRoleTypeE.Pet)
				{
					equipInfo = EquipMgr.Instance.GetPetEquipInfoByIndex(this.mCurJewelClickIndex);
				}
			}
			s_item_info.s_item_info_data dataById = s_item_info.GetDataById(equipInfo.itemId);
			EquipJewelUpFrame.Instance.Init(this.mCurJewelClickIndex, itemId, isRole, dataById.smalltype, this.mCurJewelItemClickIndex);
		}
		/// <summary>
		/// Sends removal of the gem in the selected socket; ResponseRemoveStone later drops the
		/// jewelList entry for that socket.
		/// </summary>
		private void Equipment_Jewel_Remove(string msg)
		{
			bool isRole = true;
			if (EquipMgr.Instance.mJewelRoleType == EquipRoleTypeE.Pet)
			{
				isRole = false;
			}
			int itemId = EquipmentInlayItems.Instance.EquipmentInlayItemsList[this.mCurJewelItemClickIndex].ItemId;
			EquipInfo equipInfo = null;
			if (EquipMgr.Instance.mJewelRoleType == EquipRoleTypeE.Role)
			{
				equipInfo = EquipMgr.Instance.GetRoleEquipInfoByIndex(this.mCurJewelClickIndex);
			}
			else
			{
				if (EquipMgr.Instance.mJewelRoleType == EquipRoleTypeE.Pet)
				{
					equipInfo = EquipMgr.Instance.GetPetEquipInfoByIndex(this.mCurJewelClickIndex);
				}
			}
			s_item_info.s_item_info_data dataById = s_item_info.GetDataById(equipInfo.itemId);
			MsgEquipment.SendRemoveJewel(isRole, dataById.smalltype, this.mCurJewelItemClickIndex, itemId);
		}
		private void InitCompoundFinish(string msg)
		{
		}
		private void RefreshDiamondItemFinish(string msg)
		{
		}
		private void RefreshEquipJewelResFinish(string msg)
		{
		}
		/// <summary>
		/// Fills one row per role piece in EquipMgr order, showing the slot position icon rather
		/// than the item icon, the star level, and a fixed quality of 0. The rows must already
		/// exist, at least as many as there are pieces.
		/// </summary>
		public void RefreshEquipRoleItems()
		{
			EquipmentItem equipmentItem = null;
			EquipInfo equipInfo = null;
			int roleEquipInfoCount = EquipMgr.Instance.GetRoleEquipInfoCount();
			string empty = string.Empty;
			for (int i = 0; i < roleEquipInfoCount; i++)
			{
				equipmentItem = EquipmentItems.Instance.EquipmentItemsList[i];
				equipmentItem.gameObject.SetActive(true);
				equipInfo = EquipMgr.Instance.GetRoleEquipInfoByIndex(i);
				s_item_info.s_item_info_data dataById = s_item_info.GetDataById(equipInfo.itemId);
				equipmentItem.SetIcon(CommonTools.GetEquipPositionIcon(dataById.bigtype, dataById.smalltype));
				equipmentItem.SetStarLevel(equipInfo.powerLv);
				equipmentItem.SetQuality(0);
				// Smalltypes 1 to 6 pick a slot name key. Since the key lives outside the loop, an
				// unknown smalltype reuses the previous row's key, or an empty key on the first
				// row.
				switch (dataById.smalltype)
				{
				case 1:
					empty = "weapon";
					break;
				case 2:
					empty = "ring";
					break;
				case 3:
					empty = "head";
					break;
				case 4:
					empty = "chest";
					break;
				case 5:
					empty = "shoes";
					break;
				case 6:
					empty = "necklace";
					break;
				}
				equipmentItem.SetName(App.game.multiLangMgr.GetText(empty, null));
			}
		}
		/// <summary>
		/// Sorts the pet pieces first, then fills rows with each item's own icon and quality. Rows
		/// are not activated here; RefreshEquipRoleItems is the one that activates them.
		/// </summary>
		public void RefreshEquipPetItems()
		{
			EquipMgr.Instance.SortPetEquipItem();
			EquipmentItem equipmentItem = null;
			EquipInfo equipInfo = null;
			int petEquipInfoCount = EquipMgr.Instance.GetPetEquipInfoCount();
			string empty = string.Empty;
			for (int i = 0; i < petEquipInfoCount; i++)
			{
				equipmentItem = EquipmentItems.Instance.EquipmentItemsList[i];
				equipInfo = EquipMgr.Instance.GetPetEquipInfoByIndex(i);
				s_item_info.s_item_info_data dataById = s_item_info.GetDataById(equipInfo.itemId);
				equipmentItem.SetIcon(dataById.icon);
				equipmentItem.SetStarLevel(equipInfo.powerLv);
				equipmentItem.SetQuality(dataById.quality);
				switch (dataById.smalltype)
				{
				case 1:
					empty = "petweapon";
					break;
				case 2:
					empty = "petring";
					break;
				case 3:
					empty = "pethead";
					break;
				case 4:
					empty = "petchest";
					break;
				case 5:
					empty = "petshoes";
					break;
				case 6:
					empty = "petnecklace";
					break;
				}
				equipmentItem.SetName(App.game.multiLangMgr.GetText(empty, null));
			}
			// The rows past the pets' pieces (a piece taken off) would keep the hero's: they are hidden.
			for (int i = petEquipInfoCount; i < EquipmentItems.Instance.EquipmentItemsList.Count; i++)
			{
				EquipmentItems.Instance.EquipmentItemsList[i].gameObject.SetActive(false);
			}
		}
		/// <summary>
		/// Creates six rows on first use, draws the role pieces, selects the first, draws the
		/// all-pieces award, updates the tab marker and then fires InitEquipStrengthEvent.
		/// </summary>
		public void InitEquipStrength()
		{
			if (EquipmentItems.Instance.EquipmentItemsList.Count == 0)
			{
				EquipmentItems.Instance.CreateItems(6);
			}
			this.RefreshEquipRoleItems();
			EquipMgr.Instance.mRoleType = EquipRoleTypeE.Role;
			this.mCurClickIndex = 0;
			EquipInfo roleEquipInfoByIndex = EquipMgr.Instance.GetRoleEquipInfoByIndex(this.mCurClickIndex);
			Equipment.Instance.strength.propDic.Clear();
			this.RefreshEquipStrengthItem(roleEquipInfoByIndex);
			EquipmentItems.Instance.SetClickItemEffectByIndex(this.mCurClickIndex);
			this.RefreshAllRoleEquipAward();
			EquipMgr.Instance.UpdateEquipStrengthTag();
			App.game.guiMgr.sendEvnet("InitEquipStrengthEvent", string.Empty);
		}
		/// <summary>
		/// Draws the next all-pieces role award. The rank is one above the last claimed and its
		/// threshold is rank × 10 + 1, so a last claimed rank of 1 gives rank 2 and threshold 21.
		/// Each piece at or above the threshold is marked by slot, and the award can only be
		/// claimed when every piece is.
		/// </summary>
		public void RefreshAllRoleEquipAward()
		{
			Equipment.Instance.strength.SetRoleAllAward(true);
			int num = EquipMgr.Instance.HasGetAllAwardRank + 1;
			int num2 = num * 10 + 1;
			// Starts true, so with no role pieces the award counts as claimable.
			bool flag = true;
			Equipment.Instance.strength.CleanAllPosLab();
			s_item_info.s_item_info_data dataById = null;
			int roleEquipInfoCount = EquipMgr.Instance.GetRoleEquipInfoCount();
			for (int i = 0; i < roleEquipInfoCount; i++)
			{
				EquipInfo roleEquipInfoByIndex = EquipMgr.Instance.GetRoleEquipInfoByIndex(i);
				if (roleEquipInfoByIndex.powerLv >= num2)
				{
					dataById = s_item_info.GetDataById(roleEquipInfoByIndex.itemId);
					Equipment.Instance.strength.SetAllPosLab(dataById.smalltype);
				}
				else
				{
					flag = false;
				}
			}
			Equipment.Instance.strength.SetAllGetAward(flag);
			// The bonus text comes from the s_equip_info row with bigType 3 for the player's
			// career at the threshold; it must list at least two property ids and two values.
			List<s_equip_info.s_equip_info_data> dataByQuery = s_equip_info.GetDataByQuery(new string[]
			{
				"profession",
				"bigType",
				"powerLv"
			}, new string[]
			{
				"==",
				"==",
				"=="
			}, new string[]
			{
				App.game.localUserData.Career.ToString(),
				3.ToString(),
				num2.ToString()
			});
			s_equip_info.s_equip_info_data s_equip_info_data = dataByQuery[0];
			string[] array = s_equip_info_data.additionProperties.Split(new char[]
			{
				','
			});
			string[] array2 = s_equip_info_data.additionValues.Split(new char[]
			{
				','
			});
			// Property ids and values are parallel comma lists: entry 0 of each forms the first
			// line and entry 1 of each the second.
			s_common_properties_info.s_common_properties_info_data s_common_properties_info_data = s_common_properties_info.GetDataById(int.Parse(array[0]));
			string str = string.Empty;
			str += App.game.multiLangMgr.GetText(s_common_properties_info_data.name, null);
			// The value is wrapped in a colour tag, and [-] ends it.
			str = str + "[54ff00]+" + array2[0] + "[-]";
			s_common_properties_info_data = s_common_properties_info.GetDataById(int.Parse(array[1]));
			string str2 = string.Empty;
			str2 += App.game.multiLangMgr.GetText(s_common_properties_info_data.name, null);
			str2 = str2 + "[54ff00]+" + array2[1] + "[-]";
			Equipment.Instance.strength.SetAllAward(num, str, str2);
			this.strengthAllInfo.prop = str;
			this.strengthAllInfo.prop1 = str2;
			this.strengthAllInfo.rank = num;
		}
		/// <summary>
		/// Same steps as the role version, using the pet claimed rank, the pet slot marks and the
		/// bigType 4 row. It writes to the same strengthAllInfo.
		/// </summary>
		public void RefreshAllPetEquipAward()
		{
			Equipment.Instance.strength.SetRoleAllAward(false);
			int num = EquipMgr.Instance.HasGetPetAllAwardRank + 1;
			int num2 = num * 10 + 1;
			bool flag = true;
			Equipment.Instance.strength.CleanAllPetPosLab();
			s_item_info.s_item_info_data dataById = null;
			int petEquipInfoCount = EquipMgr.Instance.GetPetEquipInfoCount();
			for (int i = 0; i < petEquipInfoCount; i++)
			{
				EquipInfo petEquipInfoByIndex = EquipMgr.Instance.GetPetEquipInfoByIndex(i);
				if (petEquipInfoByIndex.powerLv >= num2)
				{
					dataById = s_item_info.GetDataById(petEquipInfoByIndex.itemId);
					Equipment.Instance.strength.SetAllPetPosLab(dataById.smalltype);
				}
				else
				{
					flag = false;
				}
			}
			Equipment.Instance.strength.SetAllGetAward(flag);
			List<s_equip_info.s_equip_info_data> dataByQuery = s_equip_info.GetDataByQuery(new string[]
			{
				"profession",
				"bigType",
				"powerLv"
			}, new string[]
			{
				"==",
				"==",
				"=="
			}, new string[]
			{
				App.game.localUserData.Career.ToString(),
				4.ToString(),
				num2.ToString()
			});
			s_equip_info.s_equip_info_data s_equip_info_data = dataByQuery[0];
			string[] array = s_equip_info_data.additionProperties.Split(new char[]
			{
				','
			});
			string[] array2 = s_equip_info_data.additionValues.Split(new char[]
			{
				','
			});
			s_common_properties_info.s_common_properties_info_data s_common_properties_info_data = s_common_properties_info.GetDataById(int.Parse(array[0]));
			string str = string.Empty;
			str += App.game.multiLangMgr.GetText(s_common_properties_info_data.name, null);
			str = str + "[54ff00]+" + array2[0] + "[-]";
			s_common_properties_info_data = s_common_properties_info.GetDataById(int.Parse(array[1]));
			string str2 = string.Empty;
			str2 += App.game.multiLangMgr.GetText(s_common_properties_info_data.name, null);
			str2 = str2 + "[54ff00]+" + array2[1] + "[-]";
			Equipment.Instance.strength.SetAllAward(num, str, str2);
			this.strengthAllInfo.prop = str;
			this.strengthAllInfo.prop1 = str2;
			this.strengthAllInfo.rank = num;
		}
		/// <summary>
		/// Draws the strengthen panel for one piece: slot name and icon, tier icons, the required
		/// level, the next tier award, each base stat with its strength bonus, and the next step's
		/// coin and material cost.
		/// </summary>
		private void RefreshEquipStrengthItem(EquipInfo equipInfo)
		{
			Debuger.Log("RefreshEquipStrengthItem ID:" + equipInfo.itemId);
			s_item_info.s_item_info_data dataById = s_item_info.GetDataById(equipInfo.itemId);
			Equipment.Instance.strength.SetName(CommonTools.GetEquipPositionName(dataById.bigtype, dataById.smalltype));
			Equipment.Instance.strength.SetIcon(CommonTools.GetEquipPositionIcon(dataById.bigtype, dataById.smalltype));
			Equipment.Instance.strength.SetQuality(0);
			Equipment.Instance.strength.SetItemLevel(dataById.requireLevel);
			// Tier = (powerLv - 1) / 10, or 0 at powerLv 0. powerLv 25 gives tier 2, whose row is
			// at powerLv 21; tier rows start at levels 1, 11, 21 and so on.
			int num = 0;
			if (equipInfo.powerLv > 0)
			{
				num = (equipInfo.powerLv - 1) / 10;
			}
			List<s_equip_info.s_equip_info_data> dataByQuery = s_equip_info.GetDataByQuery(new string[]
			{
				"profession",
				"bigType",
				"smallType",
				"powerLv"
			}, new string[]
			{
				"==",
				"==",
				"==",
				"=="
			}, new string[]
			{
				App.game.localUserData.Career.ToString(),
				dataById.bigtype.ToString(),
				dataById.smalltype.ToString(),
				(num * 10 + 1).ToString()
			});
			s_equip_info.s_equip_info_data s_equip_info_data = dataByQuery[0];
			Equipment.Instance.strength.SetLevel(equipInfo.powerLv, s_equip_info_data.iconColor, s_equip_info_data.iconGrey, this.isStrength);
			// The required level is the next strength level and is shown in red when it is above
			// the player level.
			if (equipInfo.powerLv + 1 > App.game.localUserData.Level)
			{
				Equipment.Instance.strength.RequireLevelLab.text = CommonTools.multiLanguageColor_red + (equipInfo.powerLv + 1) + CommonTools.multiLanguageColor_end;
			}
			else
			{
				Equipment.Instance.strength.RequireLevelLab.text = (equipInfo.powerLv + 1).ToString();
			}
			// Cleared right after use, so later redraws, such as clicking another piece, pass
			// false.
			this.isStrength = false;
			// The award shown is the next tier's row; at powerLv 25 that is the row at 31.
			List<s_equip_info.s_equip_info_data> dataByQuery2 = s_equip_info.GetDataByQuery(new string[]
			{
				"profession",
				"bigType",
				"smallType",
				"powerLv"
			}, new string[]
			{
				"==",
				"==",
				"==",
				"=="
			}, new string[]
			{
				App.game.localUserData.Career.ToString(),
				dataById.bigtype.ToString(),
				dataById.smalltype.ToString(),
				((num + 1) * 10 + 1).ToString()
			});
			s_equip_info.s_equip_info_data s_equip_info_data2 = dataByQuery2[0];
			// In these rows additionProperties holds a single id and is parsed whole, while the
			// all-pieces rows hold a comma list.
			s_common_properties_info.s_common_properties_info_data s_common_properties_info_data = s_common_properties_info.GetDataById(int.Parse(s_equip_info_data2.additionProperties));
			string str = string.Empty;
			str += App.game.multiLangMgr.GetText(s_common_properties_info_data.name, null);
			str = str + "[54ff00]+" + s_equip_info_data2.additionValues + "[-]";
			Equipment.Instance.strength.SetCurAwardProp(str);
			this.strengthInfo.prop = str;
			this.strengthInfo.rank = num + 1;
			this.strengthInfo.itemId = dataById.id;
			// Base stat ids and values are parallel comma lists on the item row and must have the
			// same length.
			string[] array = dataById.properties.Split(new char[]
			{
				','
			});
			string[] array2 = dataById.propertiesValue.Split(new char[]
			{
				','
			});
			string str2 = string.Empty;
			int num2 = 0;
			int num3 = 0;
			for (int i = 0; i < array.Length; i++)
			{
				s_common_properties_info_data = s_common_properties_info.GetDataById(int.Parse(array[i]));
				str2 = App.game.multiLangMgr.GetText(s_common_properties_info_data.name, null);
				num2 = int.Parse(array2[i]);
				// Bonus = ceil(base × equipAttributeRate × powerLv): base 120 at rate 0.02 and
				// level 7 gives ceil(16.8) = 17.
				num3 = UnityEngine.Mathf.CeilToInt((float)num2 * this.equipAttributeRate * (float)equipInfo.powerLv);
				Equipment.Instance.strength.SetProp(i, str2, num2.ToString(), num3);
			}
			// The cost row is the one for powerLv + 1; the table must hold it.
			List<s_equip_strengthen_info.s_equip_strengthen_info_data> dataByQuery4 = s_equip_strengthen_info.GetDataByQuery(new string[]
			{
				"level",
				"bigType",
				"smallType"
			}, new string[]
			{
				"==",
				"==",
				"=="
			}, new string[]
			{
				(equipInfo.powerLv + 1).ToString(),
				dataById.bigtype.ToString(),
				dataById.smalltype.ToString()
			});
			int gold = dataByQuery4[0].gold;
			int item = dataByQuery4[0].item;
			int itemquantity = dataByQuery4[0].itemquantity;
			// Coin cost is shown in red when it is above the player's coin.
			if (gold > App.game.localUserData.Coin)
			{
				Equipment.Instance.strength.CostGoldLab.text = CommonTools.multiLanguageColor_red + gold + CommonTools.multiLanguageColor_end;
			}
			else
			{
				Equipment.Instance.strength.CostGoldLab.text = gold.ToString();
			}
			int itemById = EquipMgr.Instance.GetItemById(item);
			bool flag = true;
			if (gold > App.game.localUserData.Coin)
			{
				flag = false;
			}
			string str3 = string.Empty;
			// Material is shown as held/needed, with the held count in red when short.
			if (itemquantity > itemById)
			{
				str3 = CommonTools.multiLanguageColor_red + itemById + "[-]/" + itemquantity;
				flag = false;
			}
			else
			{
				str3 = itemById + "/" + itemquantity;
			}
			if (equipInfo.powerLv + 1 > App.game.localUserData.Level)
			{
				flag = false;
			}
			Equipment.Instance.strength.SetCostDiamond(str3);
			s_item_info.s_item_info_data dataById2 = s_item_info.GetDataById(item);
			Equipment.Instance.strength.SetCostDiamondIcon(dataById2.icon);
		}
		/// <summary>
		/// Shows the claimed all-pieces award (award type 2, two properties), then raises the
		/// claimed rank for the side on display and redraws that side, which moves the next
		/// threshold up by 10.
		/// </summary>
		public void ResponseStrengthAward()
		{
			AwardTipFrame.Register();
			App.game.guiMgr.ShowFrame("AwardTip", false);
			AwardTip.Instance.SetAwardType(2);
			AwardTip.Instance.SetAwardProp(0, this.strengthAllInfo.prop);
			AwardTip.Instance.SetAwardProp(1, this.strengthAllInfo.prop1);
			if (EquipMgr.Instance.mRoleType == EquipRoleTypeE.Pet)
			{
				AwardTip.Instance.SetTitle(App.game.multiLangMgr.GetText("pet_equip_all_strength_success_tip", new string[]
				{
					this.strengthAllInfo.rank.ToString()
				}));
				// strengthAllInfo must still describe this side's award when the title is built;
				// the redraw below then overwrites it with the next rank.
				EquipMgr.Instance.HasGetPetAllAwardRank++;
				this.RefreshAllPetEquipAward();
			}
			else
			{
				AwardTip.Instance.SetTitle(App.game.multiLangMgr.GetText("equip_all_strength_success_tip", new string[]
				{
					this.strengthAllInfo.rank.ToString()
				}));
				EquipMgr.Instance.HasGetAllAwardRank++;
				this.RefreshAllRoleEquipAward();
			}
		}
		/// <summary>
		/// Applies one strength level to the selected piece locally. When the new level starts a
		/// new tier, e.g. going from 20 to 21, the rows and the all-pieces award are redrawn and
		/// the tier award tip is shown.
		/// </summary>
		public void ResponseStrength()
		{
			EquipInfo equipInfo = null;
			bool flag = false;
			if (EquipMgr.Instance.mRoleType == EquipRoleTypeE.Pet)
			{
				equipInfo = EquipMgr.Instance.GetPetEquipInfoByIndex(this.mCurClickIndex);
				// powerLv is raised on the object returned by EquipMgr.
				equipInfo.powerLv++;
				// After the row redraw the piece is fetched again by index, since
				// RefreshEquipPetItems sorts the pet list first.
				if (equipInfo.powerLv > 10 && (equipInfo.powerLv - 1) % 10 == 0)
				{
					this.RefreshEquipPetItems();
					equipInfo = EquipMgr.Instance.GetPetEquipInfoByIndex(this.mCurClickIndex);
					this.RefreshAllPetEquipAward();
					flag = true;
				}
			}
			else
			{
				equipInfo = EquipMgr.Instance.GetRoleEquipInfoByIndex(this.mCurClickIndex);
				equipInfo.powerLv++;
				if (equipInfo.powerLv > 10 && (equipInfo.powerLv - 1) % 10 == 0)
				{
					this.RefreshEquipRoleItems();
					equipInfo = EquipMgr.Instance.GetRoleEquipInfoByIndex(this.mCurClickIndex);
					this.RefreshAllRoleEquipAward();
					flag = true;
				}
			}
			// strengthInfo still holds the values from the redraw before this level, which is the
			// tier just reached; it is read here before the redraw below overwrites it.
			if (flag)
			{
				Equipment.Instance.strength.propDic.Clear();
				AwardTipFrame.Register();
				App.game.guiMgr.ShowFrame("AwardTip", false);
				AwardTip.Instance.SetAwardType(1);
				AwardTip.Instance.SetTitle(App.game.multiLangMgr.GetText("equip_strength_success_tip", new string[]
				{
					this.strengthInfo.rank.ToString()
				}));
				s_item_info.s_item_info_data dataById = s_item_info.GetDataById(this.strengthInfo.itemId);
				if (dataById != null)
				{
					AwardTip.Instance.SetIcon(CommonTools.GetEquipPositionIcon(dataById.bigtype, dataById.smalltype));
					AwardTip.Instance.SetQuality(0);
					string key = string.Empty;
					switch (dataById.smalltype)
					{
					case 1:
						key = "weapon";
						break;
					case 2:
						key = "ring";
						break;
					case 3:
						key = "head";
						break;
					case 4:
						key = "chest";
						break;
					case 5:
						key = "shoes";
						break;
					case 6:
						key = "necklace";
						break;
					}
					AwardTip.Instance.ItemName.text = App.game.multiLangMgr.GetText(key, null);
				}
				AwardTip.Instance.SetAwardProp(0, this.strengthInfo.prop);
			}
			// Tells the next RefreshEquipStrengthItem that it follows a strengthen; that method
			// clears the flag again.
			this.isStrength = true;
			this.RefreshEquipStrengthItem(equipInfo);
			this.UpdateUseInfo();
			// Passes the new level on to EquipMgr by item id.
			EquipMgr.Instance.ChangeRoleEquipStrengthLevelByItemId(equipInfo.itemId, equipInfo.powerLv);
		}
		/// <summary>
		/// Plays the level change effect from the piece's stored powerLv to the given powerLv; the
		/// stored level is not changed here.
		/// </summary>
		public void ResponseOneKeyStrength(int powerLv)
		{
			EquipInfo equipInfo = null;
			if (EquipMgr.Instance.mRoleType == EquipRoleTypeE.Pet)
			{
				equipInfo = EquipMgr.Instance.GetPetEquipInfoByIndex(this.mCurClickIndex);
			}
			else
			{
				equipInfo = EquipMgr.Instance.GetRoleEquipInfoByIndex(this.mCurClickIndex);
			}
			// The effect gets the start and end levels; updating powerLv is left to other code.
			Equipment.Instance.strength.EffectStrengthEffect(equipInfo.powerLv, powerLv);
		}
		/// <summary>
		/// With no promotable pieces it shows the two empty-list hints. Otherwise it creates one
		/// promote row per piece, names each by slot, and selects the first.
		/// </summary>
		public void InitEquipPromote()
		{
			int promoteEquipInfoCount = EquipMgr.Instance.GetPromoteEquipInfoCount();
			if (promoteEquipInfoCount == 0)
			{
				Equipment.Instance.promote.SetHasProtomeItem(false);
				Equipment.Instance.promote.NoProtomeHintL.text = App.game.multiLangMgr.GetText(700362, null);
				Equipment.Instance.promote.NoProtomeHintR.text = App.game.multiLangMgr.GetText(700361, null);
			}
			else
			{
				Equipment.Instance.promote.SetHasProtomeItem(true);
				EquipmentOrangeItems.Instance.CreateItems(promoteEquipInfoCount);
				s_item_info.s_item_info_data dataById = null;
				EquipmentOrangeItem equipmentOrangeItem = null;
				EquipInfo equipInfo = null;
				string empty = string.Empty;
				for (int i = 0; i < promoteEquipInfoCount; i++)
				{
					equipmentOrangeItem = EquipmentOrangeItems.Instance.EquipmentOrangeItemsList[i];
					equipInfo = EquipMgr.Instance.GetPromoteEquipInfoByIndex(i);
					dataById = s_item_info.GetDataById(equipInfo.itemId);
					equipmentOrangeItem.SetIcon(dataById.icon);
					equipmentOrangeItem.SetStarLevel(equipInfo.powerLv);
					equipmentOrangeItem.SetQuality(dataById.quality);
					// A bigtype of 1 uses the role slot keys and any other bigtype the pet slot
					// keys.
					if (dataById.bigtype == 1)
					{
						switch (dataById.smalltype)
						{
						case 1:
							empty = "weapon";
							break;
						case 2:
							empty = "ring";
							break;
						case 3:
							empty = "head";
							break;
						case 4:
							empty = "chest";
							break;
						case 5:
							empty = "shoes";
							break;
						case 6:
							empty = "necklace";
							break;
						}
					}
					else
					{
						switch (dataById.smalltype)
						{
						case 1:
							empty = "petweapon";
							break;
						case 2:
							empty = "petring";
							break;
						case 3:
							empty = "pethead";
							break;
						case 4:
							empty = "petchest";
							break;
						case 5:
							empty = "petshoes";
							break;
						case 6:
							empty = "petnecklace";
							break;
						}
					}
					equipmentOrangeItem.SetName(App.game.multiLangMgr.GetText(empty, null));
				}
				// Selection goes back to the first row on every rebuild, including the rebuild
				// after a promotion.
				this.mCurClickIndex = 0;
				equipInfo = EquipMgr.Instance.GetPromoteEquipInfoByIndex(this.mCurClickIndex);
				this.RefreshEquipOrangeItem(equipInfo);
			}
		}
		/// <summary>
		/// Finds the promotion recipe whose equipId1 is this item and draws the current and next
		/// item, their stats at the current strength level, and the paper and material needs. It
		/// also stores the next item id and the combat gain for ResponseProtomeEquip.
		/// </summary>
		public void RefreshEquipOrangeItem(EquipInfo equipInfo)
		{
			// A recipe must exist for the item; only its first row is used.
			List<s_equip_synthesis_info.s_equip_synthesis_info_data> dataByQuery = s_equip_synthesis_info.GetDataByQuery(new string[]
			{
				"equipId1"
			}, new string[]
			{
				"=="
			}, new string[]
			{
				equipInfo.itemId.ToString()
			});
			s_equip_synthesis_info.s_equip_synthesis_info_data s_equip_synthesis_info_data = dataByQuery[0];
			s_item_info.s_item_info_data dataById = s_item_info.GetDataById(equipInfo.itemId);
			Equipment.Instance.promote.SetName(App.game.multiLangMgr.GetText(dataById.name, null));
			Equipment.Instance.promote.SetIcon(dataById.icon);
			Equipment.Instance.promote.SetLevel(dataById.requireLevel);
			Equipment.Instance.promote.SetQuality(dataById.quality);
			string[] array = dataById.properties.Split(new char[]
			{
				','
			});
			string[] array2 = dataById.propertiesValue.Split(new char[]
			{
				','
			});
			string[] array3 = dataById.addProperties.Split(new char[]
			{
				','
			});
			string[] array4 = dataById.addPropertiesValue.Split(new char[]
			{
				','
			});
			// Combat power = ceil(f + f × slotRate × powerLv), with slotRate indexed by smalltype
			// - 1. Fighting 200 at rate 0.05 and level 10 gives 300.
			int i = dataById.fighting;
			int powerLv = equipInfo.powerLv;
			if (dataById.bigtype == 1)
			{
				i = (int)UnityEngine.Mathf.Ceil((float)i + (float)i * this.equipRolePosRate[dataById.smalltype - 1] * (float)powerLv);
			}
			else
			{
				i = (int)UnityEngine.Mathf.Ceil((float)i + (float)i * this.equipPetPosRate[dataById.smalltype - 1] * (float)powerLv);
			}
			bool flag = true;
			// A paper id of 0 means no paper is needed. The book slot is then hidden by zero
			// scale, and mResInfo[0] gets id 0 while its counts keep older values.
			int synthesisPaperId = s_equip_synthesis_info_data.synthesisPaperId;
			this.mResInfo[0].itemId = synthesisPaperId;
			string text = string.Empty;
			if (synthesisPaperId != 0)
			{
				int itemById = EquipMgr.Instance.GetItemById(synthesisPaperId);
				int synthesisPaperNum = s_equip_synthesis_info_data.synthesisPaperNum;
				this.mResInfo[0].hasRes = itemById;
				this.mResInfo[0].needRes = synthesisPaperNum;
				if (itemById < synthesisPaperNum)
				{
					text = string.Concat(new object[]
					{
						CommonTools.multiLanguageColor_red,
						itemById,
						CommonTools.multiLanguageColor_end,
						"/",
						synthesisPaperNum
					});
					flag = false;
				}
				else
				{
					text = itemById + "/" + synthesisPaperNum;
				}
				dataById = s_item_info.GetDataById(synthesisPaperId);
				Equipment.Instance.promote.SetBookScale(UnityEngine.Vector3.one);
				Equipment.Instance.promote.SetRes(0, text, App.game.multiLangMgr.GetText(dataById.name, null), dataById.icon, dataById.quality);
			}
			else
			{
				Equipment.Instance.promote.SetBookScale(UnityEngine.Vector3.zero);
			}
			int synthesisMaterialId = s_equip_synthesis_info_data.synthesisMaterialId1;
			int synthesisNum = s_equip_synthesis_info_data.synthesisNum1;
			int itemById2 = EquipMgr.Instance.GetItemById(synthesisMaterialId);
			this.mResInfo[1].itemId = synthesisMaterialId;
			this.mResInfo[1].hasRes = itemById2;
			this.mResInfo[1].needRes = synthesisNum;
			// Any shortage shows the held count in red and disables the promote button.
			if (itemById2 < synthesisNum)
			{
				text = string.Concat(new object[]
				{
					CommonTools.multiLanguageColor_red,
					itemById2,
					CommonTools.multiLanguageColor_end,
					"/",
					synthesisNum
				});
				flag = false;
			}
			else
			{
				text = itemById2 + "/" + synthesisNum;
			}
			dataById = s_item_info.GetDataById(synthesisMaterialId);
			Equipment.Instance.promote.SetRes(1, text, App.game.multiLangMgr.GetText(dataById.name, null), dataById.icon, dataById.quality);
			Equipment.Instance.promote.SetCanPromote(flag);
			// From here dataById is the next item, not the current one.
			dataById = s_item_info.GetDataById(s_equip_synthesis_info_data.equipId2);
			Equipment.Instance.promote.SetNextIcon(dataById.icon);
			Equipment.Instance.promote.SetNextLevel(dataById.requireLevel);
			Equipment.Instance.promote.SetNextQuality(dataById.quality);
			this.promoteNextItemId = dataById.id;
			string[] array5 = dataById.properties.Split(new char[]
			{
				','
			});
			string[] array6 = dataById.propertiesValue.Split(new char[]
			{
				','
			});
			string[] array7 = dataById.addProperties.Split(new char[]
			{
				','
			});
			string[] array8 = dataById.addPropertiesValue.Split(new char[]
			{
				','
			});
			// The next item's power uses the same strength level, so the gain reflects the item
			// change alone.
			int num = dataById.fighting;
			if (dataById.bigtype == 1)
			{
				num = (int)UnityEngine.Mathf.Ceil((float)num + (float)num * this.equipRolePosRate[dataById.smalltype - 1] * (float)powerLv);
			}
			else
			{
				num = (int)UnityEngine.Mathf.Ceil((float)num + (float)num * this.equipPetPosRate[dataById.smalltype - 1] * (float)powerLv);
			}
			string text2 = string.Empty;
			int num2 = 0;
			int num3 = 0;
			int num4 = 0;
			int num5 = 0;
			s_common_properties_info.s_common_properties_info_data s_common_properties_info_data = null;
			// Each row shows the current base stat with its strength bonus beside the next item's
			// stat with bonus. The next item's values are read at the current item's index, so the
			// next item needs at least as many base stats.
			for (int j = 0; j < array.Length; j++)
			{
				s_common_properties_info_data = s_common_properties_info.GetDataById(int.Parse(array[j]));
				text2 = App.game.multiLangMgr.GetText(s_common_properties_info_data.name, null);
				num2 = int.Parse(array2[j]);
				num3 = UnityEngine.Mathf.CeilToInt((float)num2 * this.equipAttributeRate * (float)powerLv);
				num4 = int.Parse(array6[j]);
				num5 = UnityEngine.Mathf.CeilToInt((float)num4 * this.equipAttributeRate * (float)powerLv);
				Equipment.Instance.promote.SetProp(j, text2, (num2 + num3).ToString(), (num4 + num5).ToString());
			}
			string moveContent = string.Empty;
			for (int k = 0; k < array3.Length; k++)
			{
				s_common_properties_info_data = s_common_properties_info.GetDataById(int.Parse(array3[k]));
				text2 = App.game.multiLangMgr.GetText(s_common_properties_info_data.name, null);
				num2 = int.Parse(array4[k]);
				// Property 16 values are shown divided by 10 with a percent sign, in integer math,
				// so 125 shows 12%.
				if (int.Parse(array3[k]) == 16)
				{
					moveContent = num2 / 10 + "%";
				}
				else
				{
					moveContent = num2.ToString();
				}
				Equipment.Instance.promote.SetOrangeProp(k, text2, moveContent);
			}
			// Three extra properties leave the fourth slot blank. Four yellow properties below
			// likewise blank the fifth yellow slot.
			if (array3.Length == 3)
			{
				Equipment.Instance.promote.SetOrangeProp(3, string.Empty, string.Empty);
			}
			for (int l = 0; l < array7.Length; l++)
			{
				s_common_properties_info_data = s_common_properties_info.GetDataById(int.Parse(array7[l]));
				text2 = App.game.multiLangMgr.GetText(s_common_properties_info_data.name, null);
				num2 = int.Parse(array8[l]);
				if (int.Parse(array7[l]) == 16)
				{
					moveContent = num2 / 10 + "%";
				}
				else
				{
					moveContent = num2.ToString();
				}
				Equipment.Instance.promote.SetYellowProp(l, text2, moveContent);
			}
			if (array7.Length == 4)
			{
				Equipment.Instance.promote.SetYellowProp(4, string.Empty, string.Empty);
			}
			// The award tip shows the next item and the combat gain.
			this.promoteAwardInfo.itemId = dataById.id;
			text2 = App.game.multiLangMgr.GetText("combat", null);
			// Gain = next power - current power: 360 and 300 give combat:+60.
			this.promoteAwardInfo.prop = text2 + ":+" + (num - i).ToString();
		}
		/// <summary>
		/// Applies a promotion locally. The matching role (bigtype 1) or pet (bigtype 2) piece gets
		/// promoteNextItemId as its item id and the award tip is shown. The promote list entry is
		/// then either kept with the new id, when a further recipe exists, or removed, and the
		/// promote view is rebuilt.
		/// </summary>
		public void ResponseProtomeEquip()
		{
			App.game.guiMgr.PlayMenuSound("EquipSuccess");
			EquipInfo promoteEquipInfoByIndex = EquipMgr.Instance.GetPromoteEquipInfoByIndex(this.mCurClickIndex);
			s_item_info.s_item_info_data dataById = s_item_info.GetDataById(promoteEquipInfoByIndex.itemId);
			if (dataById.bigtype == 1)
			{
				promoteEquipInfoByIndex = EquipMgr.Instance.GetRoleEquipInfoByItemId(promoteEquipInfoByIndex.itemId);
				promoteEquipInfoByIndex.itemId = this.promoteNextItemId;
			}
			else
			{
				if (dataById.bigtype == 2)
				{
					promoteEquipInfoByIndex = EquipMgr.Instance.GetPetEquipInfoByItemId(promoteEquipInfoByIndex.itemId);
					promoteEquipInfoByIndex.itemId = this.promoteNextItemId;
				}
			}
			// Copied into a local because InitEquipPromote redraws the promote view, which
			// overwrites this.promoteNextItemId.
			int promoteNextItemId = this.promoteNextItemId;
			AwardTipFrame.Register();
			App.game.guiMgr.ShowFrame("AwardTip", false);
			AwardTip.Instance.SetAwardType(1);
			AwardTip.Instance.SetTitle(App.game.multiLangMgr.GetText("equip_promote_success_tip", null));
			// promoteAwardInfo was filled by the last RefreshEquipOrangeItem for this piece, so
			// the tip shows the new item and its gain.
			s_item_info.s_item_info_data dataById2 = s_item_info.GetDataById(this.promoteAwardInfo.itemId);
			if (dataById2 != null)
			{
				AwardTip.Instance.SetIcon(dataById2.icon);
				AwardTip.Instance.SetQuality(dataById2.quality);
				AwardTip.Instance.ItemName.text = App.game.multiLangMgr.GetText(dataById2.name, null);
			}
			AwardTip.Instance.SetAwardProp(0, this.promoteAwardInfo.prop);
			List<s_equip_synthesis_info.s_equip_synthesis_info_data> dataByQuery = s_equip_synthesis_info.GetDataByQuery(new string[]
			{
				"equipId1"
			}, new string[]
			{
				"=="
			}, new string[]
			{
				promoteNextItemId.ToString()
			});
			// If the new item can itself be promoted, its entry stays with the new id; if not, the
			// entry leaves the promote list.
			if (dataByQuery.Count > 0)
			{
				promoteEquipInfoByIndex = EquipMgr.Instance.GetPromoteEquipInfoByIndex(this.mCurClickIndex);
				promoteEquipInfoByIndex.itemId = promoteNextItemId;
			}
			else
			{
				EquipMgr.Instance.RemovePromoteEquipInfoByIndex(this.mCurClickIndex);
			}
			this.InitEquipPromote();
			BagMgr.Instance.ClearEquipTip();
			if (MainCityFuncFrame.Instance != null)
			{
				MainCityFuncFrame.Instance.CloseEquipTip();
			}
			// For role pieces only, the worn slot on the local user is set to the new item by
			// smalltype and the scene model is rebuilt, so the character shows the new gear.
			if (dataById.bigtype == 1)
			{
				dataById2 = s_item_info.GetDataById(promoteNextItemId);
				switch (dataById2.smalltype)
				{
				case 1:
					App.game.localUserData.weapon = dataById2.id;
					break;
				case 2:
					App.game.localUserData.ring = dataById2.id;
					break;
				case 3:
					App.game.localUserData.head = dataById2.id;
					break;
				case 4:
					App.game.localUserData.chest = dataById2.id;
					break;
				case 5:
					App.game.localUserData.shoes = dataById2.id;
					break;
				case 6:
					App.game.localUserData.necklace = dataById2.id;
					break;
				}
				App.game.localUserData.ChangeSceneModel();
			}
			// Runs for both role and pet promotions, after the list has changed.
			BagMgr.Instance.CompareRoleEquip();
		}
		/// <summary>
		/// Creates one type row per diamond group, with its icon and name from the first compound
		/// row of that type, and stores the type on the row for Equipment_ClickSynItem. With no
		/// groups it blanks the product panel and sets canCompoundNum to 0. InitCompoundFinish
		/// fires at the end.
		/// </summary>
		public void InitCompound()
		{
			int diamondsEquipInfoCount = EquipMgr.Instance.GetDiamondsEquipInfoCount();
			EquipDiamonds diamondsInfoByIndex = null;
			List<s_compound_info.s_compound_info_data> dataByQuery = null;
			s_compound_info.s_compound_info_data s_compound_info_data = null;
			EquipmentSynItems.Instance.CreateItems(diamondsEquipInfoCount);
			if (diamondsEquipInfoCount == 0)
			{
				Equipment.Instance.synthesise.UpIcon.SetTexture(string.Empty);
				this.canCompoundNum = 0;
				Equipment.Instance.synthesise.SetUpNum(0);
				Equipment.Instance.synthesise.SetName(string.Empty);
				Equipment.Instance.synthesise.SetNextName(string.Empty);
			}
			for (int i = 0; i < diamondsEquipInfoCount; i++)
			{
				diamondsInfoByIndex = EquipMgr.Instance.GetDiamondsInfoByIndex(i);
				dataByQuery = s_compound_info.GetDataByQuery(new string[]
				{
					"type"
				}, new string[]
				{
					"=="
				}, new string[]
				{
					diamondsInfoByIndex.type.ToString()
				});
				// Each group's type needs at least one compound row.
				s_compound_info_data = dataByQuery[0];
				EquipmentSynItems.Instance.EquipmentSynItemsList[i].SetIcon(s_compound_info_data.icon);
				EquipmentSynItems.Instance.EquipmentSynItemsList[i].SetName(App.game.multiLangMgr.GetText(s_compound_info_data.typetext, null));
				EquipmentSynItems.Instance.EquipmentSynItemsList[i].type = diamondsInfoByIndex.type;
			}
			App.game.guiMgr.sendEvnet("InitCompoundFinish", string.Empty);
		}
		/// <summary>
		/// Highlights the selected type row, shows its list title, selects the first gem and
		/// rebuilds the gem rows.
		/// </summary>
		public void RefreshCompoundItem()
		{
			EquipmentSynItems.Instance.SetClickItemEffectByIndex(this.mCurClickIndex);
			EquipDiamonds diamondsInfoByIndex = EquipMgr.Instance.GetDiamondsInfoByIndex(this.mCurClickIndex);
			List<s_compound_info.s_compound_info_data> dataByQuery = s_compound_info.GetDataByQuery(new string[]
			{
				"type"
			}, new string[]
			{
				"=="
			}, new string[]
			{
				diamondsInfoByIndex.type.ToString()
			});
			s_compound_info.s_compound_info_data s_compound_info_data = dataByQuery[0];
			Equipment.Instance.synthesise.SetTypeName(App.game.multiLangMgr.GetText(s_compound_info_data.listtext, null));
			this.mCurClickDiamondIndex = 0;
			this.RefreshDiamondItem(true);
			App.game.guiMgr.sendEvnet("RefreshDiamondItemFinish", string.Empty);
		}
		/// <summary>
		/// needRefresh rebuilds every gem row; without it only the selection highlight and the
		/// material and product panel change. The material slots are reset first, then filled with
		/// the selected gem.
		/// </summary>
		public void RefreshDiamondItem(bool needRefresh)
		{
			int count = EquipMgr.Instance.GetDiamondsInfoByIndex(this.mCurClickIndex).diamondList.Count;
			EquipDiamond equipDiamond = null;
			List<s_compound_info.s_compound_info_data> dataByQuery = null;
			s_compound_info.s_compound_info_data s_compound_info_data = null;
			s_item_info.s_item_info_data s_item_info_data = null;
			// Every gem row is rebuilt from EquipMgr data, icon, count and quality, because the
			// number of gems can have changed.
			if (needRefresh)
			{
				EquipmentDiamondItems.Instance.CreateItems(count);
				for (int i = 0; i < count; i++)
				{
					equipDiamond = EquipMgr.Instance.GetDiamondInfoByIndex(this.mCurClickIndex, i);
					s_item_info_data = s_item_info.GetDataById(equipDiamond.itemId);
					EquipmentDiamondItems.Instance.EquipmentDiamondItemsList[i].SetIcon(s_item_info_data.icon);
					EquipmentDiamondItems.Instance.EquipmentDiamondItemsList[i].SetNum(equipDiamond.Num);
					EquipmentDiamondItems.Instance.EquipmentDiamondItemsList[i].SetQuality(s_item_info_data.quality);
				}
			}
			EquipmentDiamondItems.Instance.SetClickItemEffectByIndex(this.mCurClickDiamondIndex);
			equipDiamond = EquipMgr.Instance.GetDiamondInfoByIndex(this.mCurClickIndex, this.mCurClickDiamondIndex);
			dataByQuery = s_compound_info.GetDataByQuery(new string[]
			{
				"frontid"
			}, new string[]
			{
				"=="
			}, new string[]
			{
				equipDiamond.itemId.ToString()
			});
			s_item_info_data = s_item_info.GetDataById(equipDiamond.itemId);
			int num = Equipment.Instance.synthesise.ResIcon.Length;
			string itemQualityBg = CommonTools.GetItemQualityBg(1);
			for (int j = 0; j < num; j++)
			{
				Equipment.Instance.synthesise.ResIcon[j].SetTexture(string.Empty);
				Equipment.Instance.synthesise.SetResIconBg(j, itemQualityBg);
			}
			// No recipe: the product panel is blank and canCompoundNum is 0, so both synthesis
			// buttons only prompt.
			if (dataByQuery.Count == 0)
			{
				Equipment.Instance.synthesise.UpIcon.SetTexture(string.Empty);
				this.canCompoundNum = 0;
				Equipment.Instance.synthesise.SetUpNum(0);
				Equipment.Instance.synthesise.SetName(App.game.multiLangMgr.GetText(s_item_info_data.name, null));
				Equipment.Instance.synthesise.SetNextName(string.Empty);
			}
			else
			{
				s_compound_info_data = dataByQuery[0];
				// Up to four material slots show the gem; Num 2 fills slots 0 and 1 and leaves the
				// rest blank.
				int num2 = 4;
				if (num2 > equipDiamond.Num)
				{
					num2 = equipDiamond.Num;
				}
				string icon = s_item_info_data.icon;
				string itemQualityBg2 = CommonTools.GetItemQualityBg(s_item_info_data.quality);
				for (int k = 0; k < num2; k++)
				{
					Equipment.Instance.synthesise.SetResIcon(k, icon);
					Equipment.Instance.synthesise.SetResIconBg(k, itemQualityBg2);
				}
				Equipment.Instance.synthesise.SetName(App.game.multiLangMgr.GetText(s_item_info_data.name, null));
				s_item_info_data = s_item_info.GetDataById(s_compound_info_data.queenid);
				Equipment.Instance.synthesise.SetUpIcon(s_item_info_data.icon);
				Equipment.Instance.synthesise.SetUpIconBg(CommonTools.GetItemQualityBg(s_item_info_data.quality));
				Equipment.Instance.synthesise.SetNextName(App.game.multiLangMgr.GetText(s_item_info_data.name, null));
				// quantity is a text column and is parsed here: 7 gems at quantity 3 give 2.
				this.canCompoundNum = equipDiamond.Num / int.Parse(s_compound_info_data.quantity);
				Equipment.Instance.synthesise.SetUpNum(this.canCompoundNum);
			}
		}
		/// <summary>
		/// Applies a combine locally. The count is 1 or canCompoundNum according to
		/// isOnceSynthesise; that many products are added and quantity × count source gems are
		/// removed.
		/// </summary>
		public void ResponseSynthesise()
		{
			EquipDiamond diamondInfoByIndex = EquipMgr.Instance.GetDiamondInfoByIndex(this.mCurClickIndex, this.mCurClickDiamondIndex);
			List<s_compound_info.s_compound_info_data> dataByQuery = s_compound_info.GetDataByQuery(new string[]
			{
				"frontid"
			}, new string[]
			{
				"=="
			}, new string[]
			{
				diamondInfoByIndex.itemId.ToString()
			});
			s_compound_info.s_compound_info_data s_compound_info_data = dataByQuery[0];
			// Read before the counts change; 0 means the product had no stack yet in this group.
			int diamondNumById = EquipMgr.Instance.GetDiamondNumById(this.mCurClickIndex, s_compound_info_data.queenid);
			int num = 1;
			if (!this.isOnceSynthesise)
			{
				num = this.canCompoundNum;
			}
			// Source gems left after the combine, worked out before EquipMgr's counts change: 9
			// gems at quantity 3, combining all, leaves 0.
			int num2 = diamondInfoByIndex.Num - int.Parse(s_compound_info_data.quantity) * num;
			EquipMgr.Instance.AddDiamondNumById(this.mCurClickIndex, s_compound_info_data.queenid, num);
			EquipMgr.Instance.AddDiamondNumById(this.mCurClickIndex, diamondInfoByIndex.itemId, -int.Parse(s_compound_info_data.quantity) * num);
			// A full rebuild is needed when a new product stack appears or the source stack
			// empties; an emptied source also moves the selection back to 0. Otherwise only the
			// counts are rewritten row by row.
			if (diamondNumById == 0 || num2 == 0)
			{
				if (num2 == 0)
				{
					this.mCurClickDiamondIndex = 0;
				}
				this.RefreshDiamondItem(true);
			}
			else
			{
				s_item_info.s_item_info_data s_item_info_data = null;
				// Rewrites icon, count and quality in place for each gem, then redraws the panel
				// without rebuilding the rows.
				for (int i = EquipMgr.Instance.GetDiamondsInfoByIndex(this.mCurClickIndex).diamondList.Count, j = 0; j < i; j++)
				{
					diamondInfoByIndex = EquipMgr.Instance.GetDiamondInfoByIndex(this.mCurClickIndex, j);
					s_item_info_data = s_item_info.GetDataById(diamondInfoByIndex.itemId);
					EquipmentDiamondItems.Instance.EquipmentDiamondItemsList[j].SetIcon(s_item_info_data.icon);
					EquipmentDiamondItems.Instance.EquipmentDiamondItemsList[j].SetNum(diamondInfoByIndex.Num);
					EquipmentDiamondItems.Instance.EquipmentDiamondItemsList[j].SetQuality(s_item_info_data.quality);
				}
				this.RefreshDiamondItem(false);
			}
		}
		/// <summary>
		/// Copies the player's coin into Moneylabel and blue diamonds into Coinlabel.
		/// </summary>
		public void UpdateUseInfo()
		{
			Equipment.Instance.Moneylabel.text = App.game.localUserData.Coin.ToString();
			Equipment.Instance.Coinlabel.text = App.game.localUserData.Diaminds_Blue.ToString();
		}
		public void ChangeSceneModel()
		{
		}
		/// <summary>
		/// Creates six piece rows on first use, draws the role pieces, selects the first piece and
		/// its first socket, then fires InitEquipJewelEvent.
		/// </summary>
		public void InitEquipJewel()
		{
			if (EquipJewelItems.Instance.EquipJewelItemsList.Count == 0)
			{
				EquipJewelItems.Instance.CreateItems(6);
			}
			this.RefreshEquipJewelRoleItems();
			EquipMgr.Instance.mJewelRoleType = EquipRoleTypeE.Role;
			this.mCurJewelClickIndex = 0;
			this.mCurJewelItemClickIndex = 0;
			this.RefreshEquipJewelItem();
			EquipJewelItems.Instance.SetClickItemEffectByIndex(this.mCurJewelClickIndex);
			App.game.guiMgr.sendEvnet("InitEquipJewelEvent", string.Empty);
		}
		/// <summary>
		/// Sorts the role pieces by type first, so the jewel indices follow that order. The rows
		/// are activated and filled with each item's icon, star level and quality.
		/// </summary>
		public void RefreshEquipJewelRoleItems()
		{
			EquipMgr.Instance.SortRoleEquipItemByType();
			s_item_info.s_item_info_data s_item_info_data = null;
			EquipJewelItem equipJewelItem = null;
			EquipInfo equipInfo = null;
			int roleEquipInfoCount = EquipMgr.Instance.GetRoleEquipInfoCount();
			for (int i = 0; i < roleEquipInfoCount; i++)
			{
				equipJewelItem = EquipJewelItems.Instance.EquipJewelItemsList[i];
				equipJewelItem.gameObject.SetActive(true);
				equipInfo = EquipMgr.Instance.GetRoleEquipInfoByIndex(i);
				s_item_info_data = s_item_info.GetDataById(equipInfo.itemId);
				equipJewelItem.SetIcon(s_item_info_data.icon);
				equipJewelItem.SetStarLevel(equipInfo.powerLv);
				equipJewelItem.SetQuality(s_item_info_data.quality);
				int textId = 0;
				// Names come from text ids per smalltype 1 to 6; any other smalltype passes text
				// id 0.
				switch (s_item_info_data.smalltype)
				{
				case 1:
					textId = 21000136;
					break;
				case 2:
					textId = 21000137;
					break;
				case 3:
					textId = 21000138;
					break;
				case 4:
					textId = 21000139;
					break;
				case 5:
					textId = 21000140;
					break;
				case 6:
					textId = 21000141;
					break;
				}
				equipJewelItem.SetName(App.game.multiLangMgr.GetText(textId, null));
			}
		}
		/// <summary>
		/// Sorts the pet pieces by type and fills the rows in the same way, with pet slot name
		/// keys; an unknown smalltype reuses the previous key.
		/// </summary>
		public void RefreshEquipJewelPetItems()
		{
			EquipMgr.Instance.SortPetEquipItemByType();
			s_item_info.s_item_info_data s_item_info_data = null;
			EquipJewelItem equipJewelItem = null;
			EquipInfo equipInfo = null;
			int petEquipInfoCount = EquipMgr.Instance.GetPetEquipInfoCount();
			string empty = string.Empty;
			for (int i = 0; i < petEquipInfoCount; i++)
			{
				equipJewelItem = EquipJewelItems.Instance.EquipJewelItemsList[i];
				equipInfo = EquipMgr.Instance.GetPetEquipInfoByIndex(i);
				s_item_info_data = s_item_info.GetDataById(equipInfo.itemId);
				equipJewelItem.SetIcon(s_item_info_data.icon);
				equipJewelItem.SetStarLevel(equipInfo.powerLv);
				equipJewelItem.SetQuality(s_item_info_data.quality);
				switch (s_item_info_data.smalltype)
				{
				case 1:
					empty = "petweapon";
					break;
				case 2:
					empty = "petring";
					break;
				case 3:
					empty = "pethead";
					break;
				case 4:
					empty = "petchest";
					break;
				case 5:
					empty = "petshoes";
					break;
				case 6:
					empty = "petnecklace";
					break;
				}
				equipJewelItem.SetName(App.game.multiLangMgr.GetText(empty, null));
			}
			// The rows past the pets' pieces (a piece taken off) would keep the hero's: they are hidden.
			for (int i = petEquipInfoCount; i < EquipJewelItems.Instance.EquipJewelItemsList.Count; i++)
			{
				EquipJewelItems.Instance.EquipJewelItemsList[i].gameObject.SetActive(false);
			}
		}
		/// <summary>
		/// Draws the sockets of the selected piece. The socket rows of s_equip_baoshi_info for the
		/// piece's smalltype decide which sockets are locked. The item's GemstoneType lists one gem
		/// type per socket. With that list, open sockets show their gem, its stats and upgrade
		/// markers, and the button popup is placed; without it only the locks are drawn and the gem
		/// list is emptied.
		/// </summary>
		public void RefreshEquipJewelItem()
		{
			EquipInfo equipInfo = null;
			if (EquipMgr.Instance.mJewelRoleType == EquipRoleTypeE.Role)
			{
				equipInfo = EquipMgr.Instance.GetRoleEquipInfoByIndex(this.mCurJewelClickIndex);
			}
			else
			{
				if (EquipMgr.Instance.mJewelRoleType == EquipRoleTypeE.Pet)
				{
					equipInfo = EquipMgr.Instance.GetPetEquipInfoByIndex(this.mCurJewelClickIndex);
				}
			}
			s_item_info.s_item_info_data s_item_info_data = s_item_info.GetDataById(equipInfo.itemId);
			// Socket rows are matched by the piece's smalltype, in the order the table returns
			// them; row i describes socket i.
			List<s_equip_baoshi_info.s_equip_baoshi_info_data> dataByQuery = s_equip_baoshi_info.GetDataByQuery(new string[]
			{
				"type"
			}, new string[]
			{
				"=="
			}, new string[]
			{
				s_item_info_data.smalltype.ToString()
			});
			string gemstoneType;
			// Assigns and tests in one step; a null or empty GemstoneType takes the lock-only
			// branch.
			if (!string.IsNullOrEmpty(gemstoneType = s_item_info_data.GemstoneType))
			{
				// item_equip_drawing holds one socket background per gem type, picked by type - 1.
				string[] array = SysDef.GetConfig("item_equip_drawing").Split(new char[]
				{
					','
				});
				string[] array2 = gemstoneType.Split(new char[]
				{
					','
				});
				// One socket per GemstoneType entry. The socket rows below index this same list by
				// table row, so the table must not return more rows than GemstoneType has entries.
				EquipmentInlayItems.Instance.CreateItems(array2.Length);
				int num = 0;
				int num2 = 0;
				bool flag = false;
				bool flag2 = false;
				bool flag3 = false;
				int num3 = 0;
				// First pass: open_level -1 locks the socket with text 14016, a level above the
				// player's locks it with that level, and any other socket is open and counted in
				// num3.
				for (int i = 0; i < dataByQuery.Count; i++)
				{
					if (dataByQuery[i].open_level == -1)
					{
						EquipmentInlayItems.Instance.EquipmentInlayItemsList[i].ItemId = -1;
						EquipmentInlayItems.Instance.EquipmentInlayItemsList[i].SetIcon(string.Empty);
						EquipmentInlayItems.Instance.EquipmentInlayItemsList[i].SetLock(true);
						EquipmentInlayItems.Instance.EquipmentInlayItemsList[i].SetProp(App.game.multiLangMgr.GetText(14016, null), string.Empty, false);
						EquipmentInlayItems.Instance.EquipmentInlayItemsList[i].SetType("common_bg1_gray");
					}
					else
					{
						if (dataByQuery[i].open_level > App.game.localUserData.Level)
						{
							EquipmentInlayItems.Instance.EquipmentInlayItemsList[i].ItemId = -1;
							EquipmentInlayItems.Instance.EquipmentInlayItemsList[i].SetIcon(string.Empty);
							EquipmentInlayItems.Instance.EquipmentInlayItemsList[i].SetLock(true);
							EquipmentInlayItems.Instance.EquipmentInlayItemsList[i].SetProp(App.game.multiLangMgr.GetText(21000130, new string[]
							{
								dataByQuery[i].open_level.ToString()
							}), string.Empty, false);
							EquipmentInlayItems.Instance.EquipmentInlayItemsList[i].SetType("common_bg1_gray");
						}
						else
						{
							EquipmentInlayItems.Instance.EquipmentInlayItemsList[i].SetLock(false);
							EquipmentInlayItems.Instance.EquipmentInlayItemsList[i].SetProp(string.Empty, string.Empty, false);
							// Open sockets get gem type - 1 as their type here; the second pass
							// sets the config background for sockets 0 to num3 - 1.
							EquipmentInlayItems.Instance.EquipmentInlayItemsList[i].SetType((int.Parse(array2[i]) - 1).ToString());
							EquipmentInlayItems.Instance.EquipmentInlayItemsList[i].SetIcon(string.Empty);
							EquipmentInlayItems.Instance.EquipmentInlayItemsList[i].ItemId = -1;
							num3++;
						}
					}
				}
				// Second pass over sockets 0 to num3 - 1, which redraws them as open and fills in
				// any inlaid gem.
				for (int j = 0; j < num3; j++)
				{
					num = int.Parse(array2[j]);
					EquipmentInlayItems.Instance.EquipmentInlayItemsList[j].SetLock(false);
					EquipmentInlayItems.Instance.EquipmentInlayItemsList[j].SetProp(string.Empty, string.Empty, false);
					// Type 3 uses the third entry of item_equip_drawing.
					EquipmentInlayItems.Instance.EquipmentInlayItemsList[j].SetType(array[num - 1]);
					EquipmentInlayItems.Instance.EquipmentInlayItemsList[j].SetIcon(string.Empty);
					EquipmentInlayItems.Instance.EquipmentInlayItemsList[j].ItemId = -1;
					EquipDiamonds equipDiamonds = null;
					flag = false;
					flag2 = false;
					flag3 = false;
					// jewelList entries carry the socket index as pos; the first entry found at
					// socket j is used.
					for (int k = 0; k < equipInfo.jewelList.Count; k++)
					{
						if (j == equipInfo.jewelList[k].pos)
						{
							s_item_info_data = s_item_info.GetDataById(equipInfo.jewelList[k].itemId);
							EquipmentInlayItems.Instance.EquipmentInlayItemsList[j].ItemId = equipInfo.jewelList[k].itemId;
							EquipmentInlayItems.Instance.EquipmentInlayItemsList[j].SetIcon(s_item_info_data.icon);
							string[] array3 = s_item_info_data.properties.Split(new char[]
							{
								','
							});
							string[] array4 = s_item_info_data.propertiesValue.Split(new char[]
							{
								','
							});
							s_common_properties_info.s_common_properties_info_data s_common_properties_info_data = null;
							for (int l = 0; l < array3.Length; l++)
							{
								s_common_properties_info_data = s_common_properties_info.GetDataById(int.Parse(array3[l]));
								array3[l] = App.game.multiLangMgr.GetText(s_common_properties_info_data.name, null);
								array3[l] += "\n[54ff00]+" + array4[l] + "[-]";
							}
							if (array3.Length == 1)
							{
								EquipmentInlayItems.Instance.EquipmentInlayItemsList[j].SetProp(array3[0], string.Empty, true);
							}
							else
							{
								EquipmentInlayItems.Instance.EquipmentInlayItemsList[j].SetProp(array3[0], array3[1], true);
							}
							// Upgrade marker: the bag holds at least 3 of this gem, a recipe
							// exists, and the player meets both the level in config row 30005 and
							// the product's required level.
							num2 = BagMgr.Instance.GetItemNumById(equipInfo.jewelList[k].itemId);
							if (num2 >= 3)
							{
								List<s_compound_info.s_compound_info_data> dataByQuery2 = s_compound_info.GetDataByQuery(new string[]
								{
									"frontid"
								}, new string[]
								{
									"=="
								}, new string[]
								{
									s_item_info_data.id.ToString()
								});
								if (dataByQuery2.Count > 0)
								{
									s_item_info_data = s_item_info.GetDataById(dataByQuery2[0].queenid);
									if (int.Parse(s_config_info.GetDataById(30005).number) <= App.game.localUserData.Level && s_item_info_data.requireLevel <= App.game.localUserData.Level)
									{
										flag = true;
									}
								}
							}
							// The marker is also set when the type 2 diamond group holds a gem of
							// this socket's type with higher fighting than the inlaid one.
							equipDiamonds = null;
							for (int m = 0; m < EquipMgr.Instance.GetDiamondsEquipInfoCount(); m++)
							{
								if (EquipMgr.Instance.GetDiamondsInfoByIndex(m).type == 2)
								{
									equipDiamonds = EquipMgr.Instance.GetDiamondsInfoByIndex(m);
									break;
								}
							}
							if (equipDiamonds != null)
							{
								for (int n = 0; n < equipDiamonds.diamondList.Count; n++)
								{
									if (s_item_info.GetDataById(equipDiamonds.diamondList[n].itemId).smalltype == num && s_item_info.GetDataById(equipDiamonds.diamondList[n].itemId).fighting > s_item_info.GetDataById(equipInfo.jewelList[k].itemId).fighting)
									{
										flag = true;
										break;
									}
								}
							}
							// Marks the socket as filled so the empty-socket check below is
							// skipped.
							flag2 = true;
							break;
						}
					}
					// Empty socket: flag3 is set when the type 2 diamond group holds any gem of
					// this socket's type, meaning something can be inlaid.
					if (!flag2)
					{
						equipDiamonds = null;
						for (int num4 = 0; num4 < EquipMgr.Instance.GetDiamondsEquipInfoCount(); num4++)
						{
							if (EquipMgr.Instance.GetDiamondsInfoByIndex(num4).type == 2)
							{
								equipDiamonds = EquipMgr.Instance.GetDiamondsInfoByIndex(num4);
								break;
							}
						}
						if (equipDiamonds != null)
						{
							for (int num5 = 0; num5 < equipDiamonds.diamondList.Count; num5++)
							{
								if (s_item_info.GetDataById(equipDiamonds.diamondList[num5].itemId).smalltype == num)
								{
									flag3 = true;
									break;
								}
							}
						}
					}
					// The first flag marks a filled socket that can improve, the second an empty
					// socket that can be filled.
					EquipmentInlayItems.Instance.EquipmentInlayItemsList[j].SetIsUp(flag, flag3);
				}
				// The selected socket keeps its index across redraws, so it must still be within
				// the new socket count.
				EquipmentInlayItems.Instance.SetClickItemEffectByIndex(this.mCurJewelItemClickIndex);
				this.RefreshEquipJewelResItem();
				// Button mode as in Equipment_ClickInlayItem: 0 empty, 1 filled, 2 filled and
				// upgradable.
				int num6 = 0;
				if (EquipmentInlayItems.Instance.EquipmentInlayItemsList[this.mCurJewelItemClickIndex].ItemId != -1)
				{
					num6 = 1;
					List<s_compound_info.s_compound_info_data> dataByQuery3 = s_compound_info.GetDataByQuery(new string[]
					{
						"frontid"
					}, new string[]
					{
						"=="
					}, new string[]
					{
						EquipmentInlayItems.Instance.EquipmentInlayItemsList[this.mCurJewelItemClickIndex].ItemId.ToString()
					});
					if (dataByQuery3.Count > 0 && BagMgr.Instance.GetItemNumById(EquipmentInlayItems.Instance.EquipmentInlayItemsList[this.mCurJewelItemClickIndex].ItemId) >= 3)
					{
						num6 = 2;
					}
				}
				Equipment.Instance.jewelInlay.SetBtn(num6);
				// Below the level in config row 30005 the upgrade button is hidden and the remove
				// button moves to its place.
				if (int.Parse(s_config_info.GetDataById(30005).number) > App.game.localUserData.Level)
				{
					Equipment.Instance.jewelInlay.updateBtn.transform.localScale = UnityEngine.Vector3.zero;
					Equipment.Instance.jewelInlay.removeBtn.transform.localPosition = new UnityEngine.Vector3(0f, 94f, 0f);
				}
				// Same placement as in Equipment_ClickInlayItem: world position of the socket,
				// then a fixed local offset.
				Equipment.Instance.jewelInlay.btn.transform.position = EquipmentInlayItems.Instance.EquipmentInlayItemsList[this.mCurJewelItemClickIndex].transform.position;
				UnityEngine.Vector3 localPosition = Equipment.Instance.jewelInlay.btn.transform.localPosition;
				localPosition += new UnityEngine.Vector3(204f, -103.9f, 0f);
				Equipment.Instance.jewelInlay.btn.transform.localPosition = localPosition;
			}
			else
			{
				// Only locked sockets are redrawn here; open sockets keep whatever they last
				// showed.
				for (int num7 = 0; num7 < dataByQuery.Count; num7++)
				{
					if (dataByQuery[num7].open_level == -1)
					{
						EquipmentInlayItems.Instance.EquipmentInlayItemsList[num7].ItemId = -1;
						EquipmentInlayItems.Instance.EquipmentInlayItemsList[num7].SetIcon(string.Empty);
						EquipmentInlayItems.Instance.EquipmentInlayItemsList[num7].SetLock(true);
						EquipmentInlayItems.Instance.EquipmentInlayItemsList[num7].SetProp(App.game.multiLangMgr.GetText(14016, null), string.Empty, false);
						EquipmentInlayItems.Instance.EquipmentInlayItemsList[num7].SetType("common_bg1_gray");
					}
					else
					{
						if (dataByQuery[num7].open_level > App.game.localUserData.Level)
						{
							EquipmentInlayItems.Instance.EquipmentInlayItemsList[num7].ItemId = -1;
							EquipmentInlayItems.Instance.EquipmentInlayItemsList[num7].SetIcon(string.Empty);
							EquipmentInlayItems.Instance.EquipmentInlayItemsList[num7].SetLock(true);
							EquipmentInlayItems.Instance.EquipmentInlayItemsList[num7].SetProp(App.game.multiLangMgr.GetText(21000130, new string[]
							{
								dataByQuery[num7].open_level.ToString()
							}), string.Empty, false);
							EquipmentInlayItems.Instance.EquipmentInlayItemsList[num7].SetType("common_bg1_gray");
						}
					}
				}
				// With no gem types there is nothing to inlay, so the gem list is emptied and the
				// popup is set to mode 0.
				EquipmentJewelItems.Instance.CreateItems(0);
				Equipment.Instance.jewelInlay.SetBtn(0);
			}
		}
		/// <summary>
		/// Lists the bag gems that fit the selected socket: every s_item_info row with bigtype 11
		/// and the socket's gem type from GemstoneType, kept only when the bag holds that item.
		/// GemstoneType must have an entry at the selected socket index.
		/// </summary>
		public void RefreshEquipJewelResItem()
		{
			EquipInfo equipInfo = null;
			if (EquipMgr.Instance.mJewelRoleType == EquipRoleTypeE.Role)
			{
				equipInfo = EquipMgr.Instance.GetRoleEquipInfoByIndex(this.mCurJewelClickIndex);
			}
			else
			{
				if (EquipMgr.Instance.mJewelRoleType == EquipRoleTypeE.Pet)
				{
					equipInfo = EquipMgr.Instance.GetPetEquipInfoByIndex(this.mCurJewelClickIndex);
				}
			}
			s_item_info.s_item_info_data dataById = s_item_info.GetDataById(equipInfo.itemId);
			string gemstoneType = dataById.GemstoneType;
			string[] array = gemstoneType.Split(new char[]
			{
				','
			});
			// The filter values are text; the socket's gem type is passed as it appears in
			// GemstoneType.
			List<s_item_info.s_item_info_data> dataByQuery = s_item_info.GetDataByQuery(new string[]
			{
				"bigtype",
				"smalltype"
			}, new string[]
			{
				"==",
				"=="
			}, new string[]
			{
				"11",
				array[this.mCurJewelItemClickIndex]
			});
			List<BagInfo> list = new List<BagInfo>();
			// BagMgr returns null for items not held, and those are left out, so the list shows
			// only gems the player has.
			for (int i = 0; i < dataByQuery.Count; i++)
			{
				BagInfo itemById = BagMgr.Instance.GetItemById(dataByQuery[i].id);
				if (itemById != null)
				{
					list.Add(itemById);
				}
			}
			EquipmentJewelItems.Instance.CreateItems(list.Count);
			for (int j = 0; j < list.Count; j++)
			{
				dataById = s_item_info.GetDataById(list[j].itemId);
				EquipmentJewelItems.Instance.EquipmentJewelItemsList[j].SetIcon(dataById.icon);
				EquipmentJewelItems.Instance.EquipmentJewelItemsList[j].SetQuality(dataById.quality);
				EquipmentJewelItems.Instance.EquipmentJewelItemsList[j].SetNum(list[j].itemNum);
				EquipmentJewelItems.Instance.EquipmentJewelItemsList[j].itemId = dataById.id;
			}
			App.game.guiMgr.sendEvnet("RefreshEquipJewelResFinish", string.Empty);
		}
		/// <summary>
		/// Removes the first jewelList entry at the selected socket, refreshes EquipMgr's jewel
		/// upgrade state, then redraws the sockets.
		/// </summary>
		public void ResponseRemoveStone()
		{
			EquipInfo equipInfo = null;
			if (EquipMgr.Instance.mJewelRoleType == EquipRoleTypeE.Role)
			{
				equipInfo = EquipMgr.Instance.GetRoleEquipInfoByIndex(this.mCurJewelClickIndex);
			}
			else
			{
				if (EquipMgr.Instance.mJewelRoleType == EquipRoleTypeE.Pet)
				{
					equipInfo = EquipMgr.Instance.GetPetEquipInfoByIndex(this.mCurJewelClickIndex);
				}
			}
			// If no entry sits at the socket, nothing is removed and the redraw still runs.
			for (int i = 0; i < equipInfo.jewelList.Count; i++)
			{
				if (equipInfo.jewelList[i].pos == this.mCurJewelItemClickIndex)
				{
					equipInfo.jewelList.RemoveAt(i);
					break;
				}
			}
			EquipMgr.Instance.UpdateRoleEquipJewelStrengthState();
			EquipmentFrame.Instance.RefreshEquipJewelItem();
		}
		/// <summary>
		/// Writes the last requested gem into the selected socket: the existing entry at that
		/// position is replaced, or a new entry is added when there is none.
		/// </summary>
		public void ResponseSetStone()
		{
			App.game.guiMgr.PlayMenuSound("EquipInlayJewel");
			EquipInfo equipInfo = null;
			if (EquipMgr.Instance.mJewelRoleType == EquipRoleTypeE.Role)
			{
				equipInfo = EquipMgr.Instance.GetRoleEquipInfoByIndex(this.mCurJewelClickIndex);
			}
			else
			{
				if (EquipMgr.Instance.mJewelRoleType == EquipRoleTypeE.Pet)
				{
					equipInfo = EquipMgr.Instance.GetPetEquipInfoByIndex(this.mCurJewelClickIndex);
				}
			}
			int i;
			for (i = 0; i < equipInfo.jewelList.Count; i++)
			{
				if (equipInfo.jewelList[i].pos == this.mCurJewelItemClickIndex)
				{
					equipInfo.jewelList[i].itemId = this.mSetJewelItemId;
					break;
				}
			}
			// i reaches Count only when no entry matched the socket.
			if (i == equipInfo.jewelList.Count)
			{
				EquipJewelInlay equipJewelInlay = new EquipJewelInlay();
				equipJewelInlay.pos = this.mCurJewelItemClickIndex;
				equipJewelInlay.itemId = this.mSetJewelItemId;
				equipInfo.jewelList.Add(equipJewelInlay);
			}
			EquipMgr.Instance.UpdateRoleEquipJewelStrengthState();
			EquipmentFrame.Instance.RefreshEquipJewelItem();
		}
		/// <summary>
		/// msg is the piece index; EquipMgr shows the devour view for it.
		/// </summary>
		private void Equip_devourEquTab(string msg)
		{
			int num = int.Parse(msg);
			EquipMgr.Instance.ShowDevourSelectEquip(num);
		}
		/// <summary>
		/// msg is the index of a material row that is added to the devour selection;
		/// Equip_devourRemoveItem removes it the same way with false.
		/// </summary>
		private void Equip_devourAddItem(string msg)
		{
			int index = int.Parse(msg);
			EquipMgr.Instance.DevourSelectResItem(index, true);
		}
		private void Equip_devourRemoveItem(string msg)
		{
			int index = int.Parse(msg);
			EquipMgr.Instance.DevourSelectResItem(index, false);
		}
		/// <summary>
		/// EquipMgr handles the devour request and its checks.
		/// </summary>
		private void Equipment_devour(string msg)
		{
			EquipMgr.Instance.ClickDevourButton();
		}
		private void Equipment_ResItemInitEnd(string msg)
		{
		}
		/// <summary>
		/// Sets the mode to Gild, then requests role equipment if none is loaded, or else the gild
		/// summary. This handler draws nothing itself.
		/// </summary>
		private void Equipment_GildTab(string msg)
		{
			if (!string.IsNullOrEmpty(msg))
			{
				string stringTip = App.game.multiLangMgr.GetText("level_open_func", new string[]
				{
					msg
				});
				ObtainTipsFrame.AddStringTip(stringTip);
				return;
			}
			EquipMgr.Instance.mEquipType = EquipTypeE.Gild;
			if (EquipMgr.Instance.GetRoleEquipInfoCount() == 0)
			{
				MsgEquipment.SendFindRoleEquip(true);
			}
			else
			{
				MsgEquipment.SendGildSummary();
			}
		}
		/// <summary>
		/// Refuses with text 700146 when the piece cannot be gilded, and with text 700155 when
		/// GildLv is above 30; level 30 can still send, 31 cannot. Otherwise msg is parsed as a
		/// number and sent. RefreshEquipmentGildItem sets the gild button's tag to the row index.
		/// </summary>
		private void Equipment_Gild(string msg)
		{
			EquipInfo roleEquipInfoByIndex = EquipMgr.Instance.GetRoleEquipInfoByIndex(this.mCurGildClickIndex);
			if (roleEquipInfoByIndex.canGild)
			{
				if (roleEquipInfoByIndex.GildLv > 30)
				{
					ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700155, null));
				}
				else
				{
					MsgEquipment.SendGild(int.Parse(msg));
				}
			}
			else
			{
				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700146, null));
			}
		}
		/// <summary>
		/// msg is the role row index; the panel is redrawn before the highlight moves.
		/// </summary>
		private void Equipment_Gild_ClickItem(string msg)
		{
			this.mCurGildClickIndex = System.Convert.ToInt32(msg);
			this.RefreshEquipmentGildItem();
			EquipmentGildItems.Instance.SetClickItemEffectByIndex(this.mCurGildClickIndex);
		}
		/// <summary>
		/// Creates six rows on first use, draws the role pieces, sets the side to Role and selects
		/// the first piece.
		/// </summary>
		public void InitEquipGild()
		{
			if (EquipmentGildItems.Instance.EquipmentGildItemsList.Count == 0)
			{
				EquipmentGildItems.Instance.CreateItems(6);
			}
			this.RefreshEquipmentGildRoleItems();
			EquipMgr.Instance.mGildRoleType = EquipRoleTypeE.Role;
			this.mCurGildClickIndex = 0;
			this.RefreshEquipmentGildItem();
			EquipmentGildItems.Instance.SetClickItemEffectByIndex(this.mCurGildClickIndex);
		}
		/// <summary>
		/// Sorts the role pieces by type, then fills each row with icon, quality, slot name, gild
		/// level and the can-gild marker; an unknown smalltype reuses the previous slot key.
		/// </summary>
		public void RefreshEquipmentGildRoleItems()
		{
			EquipMgr.Instance.SortRoleEquipItemByType();
			s_item_info.s_item_info_data s_item_info_data = null;
			EquipmentGildItem equipmentGildItem = null;
			EquipInfo equipInfo = null;
			int roleEquipInfoCount = EquipMgr.Instance.GetRoleEquipInfoCount();
			string empty = string.Empty;
			for (int i = 0; i < roleEquipInfoCount; i++)
			{
				equipmentGildItem = EquipmentGildItems.Instance.EquipmentGildItemsList[i];
				equipInfo = EquipMgr.Instance.GetRoleEquipInfoByIndex(i);
				s_item_info_data = s_item_info.GetDataById(equipInfo.itemId);
				equipmentGildItem.SetIcon(s_item_info_data.icon);
				equipmentGildItem.SetQuality(s_item_info_data.quality);
				switch (s_item_info_data.smalltype)
				{
				case 1:
					empty = "weapon";
					break;
				case 2:
					empty = "ring";
					break;
				case 3:
					empty = "head";
					break;
				case 4:
					empty = "chest";
					break;
				case 5:
					empty = "shoes";
					break;
				case 6:
					empty = "necklace";
					break;
				}
				equipmentGildItem.SetName(App.game.multiLangMgr.GetText(empty, null));
				equipmentGildItem.SetLevel(equipInfo.GildLv.ToString());
				equipmentGildItem.SetTip(equipInfo.canGild);
			}
		}
		/// <summary>
		/// Draws the gild panel for the selected role piece from s_equip_dujin_info rows keyed by
		/// level, career and slot. A target of 0 marks the last level and shows the max view;
		/// otherwise the current and next views, effects, stats and costs are shown.
		/// </summary>
		private void RefreshEquipmentGildItem()
		{
			EquipInfo roleEquipInfoByIndex = EquipMgr.Instance.GetRoleEquipInfoByIndex(this.mCurGildClickIndex);
			s_item_info.s_item_info_data dataById = s_item_info.GetDataById(roleEquipInfoByIndex.itemId);
			List<s_equip_dujin_info.s_equip_dujin_info_data> list = null;
			List<s_equip_dujin_info.s_equip_dujin_info_data> list2 = null;
			List<s_equip_dujin_info.s_equip_dujin_info_data> list3 = null;
			// GildLv 0 reads the level 1 row, so a piece that was never gilded still gets a target
			// and next level.
			if (roleEquipInfoByIndex.GildLv == 0)
			{
				list = s_equip_dujin_info.GetDataByQuery(new string[]
				{
					"level",
					"profession",
					"part"
				}, new string[]
				{
					"==",
					"==",
					"=="
				}, new string[]
				{
					"1",
					App.game.localUserData.Career.ToString(),
					dataById.smalltype.ToString()
				});
			}
			else
			{
				list = s_equip_dujin_info.GetDataByQuery(new string[]
				{
					"level",
					"profession",
					"part"
				}, new string[]
				{
					"==",
					"==",
					"=="
				}, new string[]
				{
					roleEquipInfoByIndex.GildLv.ToString(),
					App.game.localUserData.Career.ToString(),
					dataById.smalltype.ToString()
				});
			}
			// Last level: list2 and list3 are read at the current level, since there is no next
			// row.
			if (list[0].target == 0)
			{
				list2 = s_equip_dujin_info.GetDataByQuery(new string[]
				{
					"level",
					"profession",
					"part"
				}, new string[]
				{
					"==",
					"==",
					"=="
				}, new string[]
				{
					roleEquipInfoByIndex.GildLv.ToString(),
					App.game.localUserData.Career.ToString(),
					dataById.smalltype.ToString()
				});
				list3 = s_equip_dujin_info.GetDataByQuery(new string[]
				{
					"level",
					"profession",
					"part"
				}, new string[]
				{
					"==",
					"==",
					"=="
				}, new string[]
				{
					roleEquipInfoByIndex.GildLv.ToString(),
					App.game.localUserData.Career.ToString(),
					dataById.smalltype.ToString()
				});
			}
			else
			{
				// Otherwise list2 is the target level's row, used for the next effect, and list3
				// is the GildLv + 1 row, used for the next percentage and the costs.
				list2 = s_equip_dujin_info.GetDataByQuery(new string[]
				{
					"level",
					"profession",
					"part"
				}, new string[]
				{
					"==",
					"==",
					"=="
				}, new string[]
				{
					list[0].target.ToString(),
					App.game.localUserData.Career.ToString(),
					dataById.smalltype.ToString()
				});
				list3 = s_equip_dujin_info.GetDataByQuery(new string[]
				{
					"level",
					"profession",
					"part"
				}, new string[]
				{
					"==",
					"==",
					"=="
				}, new string[]
				{
					(roleEquipInfoByIndex.GildLv + 1).ToString(),
					App.game.localUserData.Career.ToString(),
					dataById.smalltype.ToString()
				});
			}
			string[] array = dataById.properties.Split(new char[]
			{
				','
			});
			string[] array2 = dataById.propertiesValue.Split(new char[]
			{
				','
			});
			// Max view stat = base × (100 + percentage) / 100 in integer math: 250 at 12 gives
			// 280.
			if (list[0].target == 0)
			{
				EquipmentGild.Instance.normalView.localScale = UnityEngine.Vector3.zero;
				EquipmentGild.Instance.maxView.gameObject.SetActive(true);
				EquipmentGild.Instance.SetMaxEquipName(App.game.multiLangMgr.GetText(dataById.name, null), roleEquipInfoByIndex.GildLv);
				EquipmentGild.Instance.maxIcon.SetTexture(dataById.icon);
				EquipmentGild.Instance.maxIconLv.text = "+" + roleEquipInfoByIndex.GildLv.ToString();
				EquipmentGild.Instance.SetQuality(dataById.quality);
				for (int i = 0; i < array.Length; i++)
				{
					s_common_properties_info.s_common_properties_info_data dataById2 = s_common_properties_info.GetDataById(int.Parse(array[i]));
					EquipmentGild.Instance.SetMaxAtt(i, App.game.multiLangMgr.GetText(dataById2.name, null), int.Parse(array2[i]) * (100 + list[0].percentage) / 100, list[0].percentage);
				}
			}
			else
			{
				EquipmentGild.Instance.normalView.localScale = UnityEngine.Vector3.one;
				EquipmentGild.Instance.maxView.gameObject.SetActive(false);
				EquipmentGild.Instance.SetEquipName(App.game.multiLangMgr.GetText(dataById.name, null), roleEquipInfoByIndex.GildLv, roleEquipInfoByIndex.GildLv + 1);
				EquipmentGild.Instance.curIcon.SetTexture(dataById.icon);
				EquipmentGild.Instance.nextIcon.SetTexture(dataById.icon);
				EquipmentGild.Instance.curIconLv.text = "+" + roleEquipInfoByIndex.GildLv.ToString();
				EquipmentGild.Instance.nexIcontLv.text = "+" + list[0].target.ToString();
				EquipmentGild.Instance.SetQuality(dataById.quality);
				// All five effect slots on both sides are turned off, then the ones named by the
				// rows are turned on.
				for (int j = 0; j < 5; j++)
				{
					EquipmentGild.Instance.curEffects[j].gameObject.SetActive(false);
					EquipmentGild.Instance.NextEffects[j].gameObject.SetActive(false);
				}
				// image 0 means no current effect; other values are 1-based over the five slots.
				if (list[0].image != 0)
				{
					EquipmentGild.Instance.curEffects[list[0].image - 1].gameObject.SetActive(true);
				}
				// The target row's image must be between 1 and 5.
				EquipmentGild.Instance.NextEffects[list2[0].image - 1].gameObject.SetActive(true);
				EquipmentGild.Instance.curGuiModel.UpCount = 0;
				EquipmentGild.Instance.nextGuiModel.UpCount = 0;
				for (int k = 0; k < array.Length; k++)
				{
					s_common_properties_info.s_common_properties_info_data dataById3 = s_common_properties_info.GetDataById(int.Parse(array[k]));
					// At GildLv 0 the current stat is the plain base with 0%; above that it
					// includes the current level's percentage.
					if (roleEquipInfoByIndex.GildLv == 0)
					{
						EquipmentGild.Instance.SetAtt(k, App.game.multiLangMgr.GetText(dataById3.name, null), int.Parse(array2[k]), 0, list3[0].percentage);
					}
					else
					{
						EquipmentGild.Instance.SetAtt(k, App.game.multiLangMgr.GetText(dataById3.name, null), int.Parse(array2[k]) * (100 + list[0].percentage) / 100, list[0].percentage, list3[0].percentage);
					}
				}
				// Cost columns item, value and type are parallel comma lists from the GildLv + 1
				// row.
				string[] array3 = list3[0].item.Split(new char[]
				{
					','
				});
				string[] array4 = list3[0].value.Split(new char[]
				{
					','
				});
				string[] array5 = list3[0].type.Split(new char[]
				{
					','
				});
				EquipmentCostItems.Instance.CreateItems(array3.Length);
				for (int l = 0; l < array3.Length; l++)
				{
					// Type "5" entries are items, shown with the bag count against the need; other
					// types are read from the resources table.
					if (array5[l].Equals("5"))
					{
						s_item_info.s_item_info_data dataById4 = s_item_info.GetDataById(int.Parse(array3[l]));
						EquipmentCostItems.Instance.EquipmentCostItemsList[l].SetIcon(dataById4.icon);
						EquipmentCostItems.Instance.EquipmentCostItemsList[l].SetLabel(BagMgr.Instance.GetItemNumById(int.Parse(array3[l])), int.Parse(array4[l]));
						EquipmentCostItems.Instance.EquipmentCostItemsList[l].SetQuality(dataById4.quality);
						// The tag is "id,5", which Equipment_ClickCostItem splits to open the
						// tooltip.
						EquipmentCostItems.Instance.EquipmentCostItemsList[l].clickCostItem.Tag = dataById4.id + ",5";
					}
					else
					{
						s_resources_info.s_resources_info_data dataById5 = s_resources_info.GetDataById(int.Parse(array3[l]));
						EquipmentCostItems.Instance.EquipmentCostItemsList[l].SetIcon(dataById5.icon);
						// Resource id 2 is compared with the player's coin and shown in red when
						// short; any other resource is shown as omniFragment against the need.
						if (int.Parse(array3[l]) == 2)
						{
							if (App.game.localUserData.Coin >= int.Parse(array4[l]))
							{
								EquipmentCostItems.Instance.EquipmentCostItemsList[l].costLabel.text = array4[l];
							}
							else
							{
								EquipmentCostItems.Instance.EquipmentCostItemsList[l].costLabel.text = "[ff2800]" + array4[l] + "[-]";
							}
						}
						else
						{
							EquipmentCostItems.Instance.EquipmentCostItemsList[l].SetLabel(App.game.localUserData.omniFragment, int.Parse(array4[l]));
						}
						EquipmentCostItems.Instance.EquipmentCostItemsList[l].clickCostItem.Tag = dataById5.id + "," + array5[l];
					}
				}
				// The gild button sends this row index back as its msg.
				EquipmentGild.Instance.gildButton.Tag = this.mCurGildClickIndex.ToString();
			}
		}
		/// <summary>
		/// Redraws the gild panel for level lv after a gild. It follows RefreshEquipmentGildItem
		/// but uses lv in place of GildLv and leaves the icons, the quality on the normal view and
		/// the button tag as they were.
		/// </summary>
		public void RefreshGild(int lv)
		{
			EquipInfo roleEquipInfoByIndex = EquipMgr.Instance.GetRoleEquipInfoByIndex(this.mCurGildClickIndex);
			s_item_info.s_item_info_data dataById = s_item_info.GetDataById(roleEquipInfoByIndex.itemId);
			List<s_equip_dujin_info.s_equip_dujin_info_data> list = null;
			list = s_equip_dujin_info.GetDataByQuery(new string[]
			{
				"level",
				"profession",
				"part"
			}, new string[]
			{
				"==",
				"==",
				"=="
			}, new string[]
			{
				lv.ToString(),
				App.game.localUserData.Career.ToString(),
				dataById.smalltype.ToString()
			});
			List<s_equip_dujin_info.s_equip_dujin_info_data> list2 = null;
			List<s_equip_dujin_info.s_equip_dujin_info_data> list3 = null;
			// Same split as before: at the last level both extra rows are read at lv, otherwise at
			// target and at lv + 1.
			if (list[0].target == 0)
			{
				list2 = s_equip_dujin_info.GetDataByQuery(new string[]
				{
					"level",
					"profession",
					"part"
				}, new string[]
				{
					"==",
					"==",
					"=="
				}, new string[]
				{
					lv.ToString(),
					App.game.localUserData.Career.ToString(),
					dataById.smalltype.ToString()
				});
				list3 = s_equip_dujin_info.GetDataByQuery(new string[]
				{
					"level",
					"profession",
					"part"
				}, new string[]
				{
					"==",
					"==",
					"=="
				}, new string[]
				{
					lv.ToString(),
					App.game.localUserData.Career.ToString(),
					dataById.smalltype.ToString()
				});
			}
			else
			{
				list2 = s_equip_dujin_info.GetDataByQuery(new string[]
				{
					"level",
					"profession",
					"part"
				}, new string[]
				{
					"==",
					"==",
					"=="
				}, new string[]
				{
					list[0].target.ToString(),
					App.game.localUserData.Career.ToString(),
					dataById.smalltype.ToString()
				});
				list3 = s_equip_dujin_info.GetDataByQuery(new string[]
				{
					"level",
					"profession",
					"part"
				}, new string[]
				{
					"==",
					"==",
					"=="
				}, new string[]
				{
					(lv + 1).ToString(),
					App.game.localUserData.Career.ToString(),
					dataById.smalltype.ToString()
				});
			}
			string[] array = dataById.properties.Split(new char[]
			{
				','
			});
			string[] array2 = dataById.propertiesValue.Split(new char[]
			{
				','
			});
			if (list[0].target == 0)
			{
				EquipmentGild.Instance.normalView.localScale = UnityEngine.Vector3.zero;
				EquipmentGild.Instance.maxView.gameObject.SetActive(true);
				EquipmentGild.Instance.SetMaxEquipName(App.game.multiLangMgr.GetText(dataById.name, null), lv);
				EquipmentGild.Instance.maxIcon.SetTexture(dataById.icon);
				EquipmentGild.Instance.maxIconLv.text = "+" + lv.ToString();
				EquipmentGild.Instance.SetQuality(dataById.quality);
				for (int i = 0; i < array.Length; i++)
				{
					s_common_properties_info.s_common_properties_info_data dataById2 = s_common_properties_info.GetDataById(int.Parse(array[i]));
					EquipmentGild.Instance.SetMaxAtt(i, App.game.multiLangMgr.GetText(dataById2.name, null), int.Parse(array2[i]) * (100 + list[0].percentage) / 100, list[0].percentage);
				}
			}
			else
			{
				EquipmentGild.Instance.normalView.localScale = UnityEngine.Vector3.one;
				EquipmentGild.Instance.maxView.gameObject.SetActive(false);
				EquipmentGild.Instance.SetEquipName(App.game.multiLangMgr.GetText(dataById.name, null), lv, lv + 1);
				EquipmentGild.Instance.curIconLv.text = "+" + lv.ToString();
				EquipmentGild.Instance.nexIcontLv.text = "+" + list[0].target.ToString();
				for (int j = 0; j < 5; j++)
				{
					EquipmentGild.Instance.curEffects[j].gameObject.SetActive(false);
					EquipmentGild.Instance.NextEffects[j].gameObject.SetActive(false);
				}
				if (list[0].image != 0)
				{
					EquipmentGild.Instance.curEffects[list[0].image - 1].gameObject.SetActive(true);
				}
				EquipmentGild.Instance.NextEffects[list2[0].image - 1].gameObject.SetActive(true);
				EquipmentGild.Instance.curGuiModel.UpCount = 0;
				EquipmentGild.Instance.nextGuiModel.UpCount = 0;
				for (int k = 0; k < array.Length; k++)
				{
					s_common_properties_info.s_common_properties_info_data dataById3 = s_common_properties_info.GetDataById(int.Parse(array[k]));
					// Uses the lv row's percentage for every level here, including lv 0.
					EquipmentGild.Instance.SetAtt(k, App.game.multiLangMgr.GetText(dataById3.name, null), int.Parse(array2[k]) * (100 + list[0].percentage) / 100, list[0].percentage, list3[0].percentage);
				}
				string[] array3 = list3[0].item.Split(new char[]
				{
					','
				});
				string[] array4 = list3[0].value.Split(new char[]
				{
					','
				});
				string[] array5 = list3[0].type.Split(new char[]
				{
					','
				});
				// Cost rows are rebuilt from the lv + 1 row in the same way as in
				// RefreshEquipmentGildItem.
				EquipmentCostItems.Instance.CreateItems(array3.Length);
				for (int l = 0; l < array3.Length; l++)
				{
					if (array5[l].Equals("5"))
					{
						s_item_info.s_item_info_data dataById4 = s_item_info.GetDataById(int.Parse(array3[l]));
						EquipmentCostItems.Instance.EquipmentCostItemsList[l].SetIcon(dataById4.icon);
						EquipmentCostItems.Instance.EquipmentCostItemsList[l].SetLabel(BagMgr.Instance.GetItemNumById(int.Parse(array3[l])), int.Parse(array4[l]));
						EquipmentCostItems.Instance.EquipmentCostItemsList[l].SetQuality(dataById4.quality);
						EquipmentCostItems.Instance.EquipmentCostItemsList[l].clickCostItem.Tag = dataById4.id + ",5";
					}
					else
					{
						s_resources_info.s_resources_info_data dataById5 = s_resources_info.GetDataById(int.Parse(array3[l]));
						EquipmentCostItems.Instance.EquipmentCostItemsList[l].SetIcon(dataById5.icon);
						if (int.Parse(array3[l]) == 2)
						{
							if (App.game.localUserData.Coin >= int.Parse(array4[l]))
							{
								EquipmentCostItems.Instance.EquipmentCostItemsList[l].costLabel.text = array4[l];
							}
							else
							{
								EquipmentCostItems.Instance.EquipmentCostItemsList[l].costLabel.text = "[ff2800]" + array4[l] + "[-]";
							}
						}
						else
						{
							EquipmentCostItems.Instance.EquipmentCostItemsList[l].SetLabel(App.game.localUserData.omniFragment, int.Parse(array4[l]));
						}
						EquipmentCostItems.Instance.EquipmentCostItemsList[l].clickCostItem.Tag = dataById5.id + "," + array5[l];
					}
				}
			}
		}
		/// <summary>
		/// After a gild, updates the level label on the row whose slot matches pos and the can-gild
		/// marker on every row. pos is smalltype - 1, so pos 0 is smalltype 1.
		/// </summary>
		public void RefreshGildTab(int pos, int lv)
		{
			EquipMgr.Instance.SortRoleEquipItemByType();
			s_item_info.s_item_info_data s_item_info_data = null;
			EquipmentGildItem equipmentGildItem = null;
			EquipInfo equipInfo = null;
			int roleEquipInfoCount = EquipMgr.Instance.GetRoleEquipInfoCount();
			for (int i = 0; i < roleEquipInfoCount; i++)
			{
				equipmentGildItem = EquipmentGildItems.Instance.EquipmentGildItemsList[i];
				equipInfo = EquipMgr.Instance.GetRoleEquipInfoByIndex(i);
				s_item_info_data = s_item_info.GetDataById(equipInfo.itemId);
				// Every row is compared, so pos must name an existing slot for any label to
				// change.
				if (pos == s_item_info_data.smalltype - 1)
				{
					equipmentGildItem.SetLevel(lv.ToString());
				}
				equipmentGildItem.SetTip(equipInfo.canGild);
			}
		}
		/// <summary>
		/// Opens the profile frame if it or its view is missing, asks for profile data only in an
		/// NPC scene, switches to tab index 5, then closes this window.
		/// </summary>
		private void Equipment_Proview(string msg)
		{
			if (Profile.Instance == null || ProfileFrame.Instance == null)
			{
				ProfileFrame.Register();
				App.game.guiMgr.ShowFrame("Profile", false);
			}
			// In other scene states no request is sent before the tab switch.
			if (App.game.sceneMgr.State is NpcSceneState)
			{
				MsgProfile.SendProfileInfo(-1L);
				MsgProfile.SendAttribute();
			}
			// Profile.Instance must exist by now, either already open or created by ShowFrame
			// above.
			Profile.Instance.tapGroup.Items[5].OnActive(true);
			Profile.Instance.tapGroup.OnSwitchLab(Profile.Instance.tapGroup.Items[5]);
			Profile.Instance.SetEffectTag(ProfileFrame.Instance.GetAllEffectInfo());
			ProfileFrame.Instance.isInitEffect = false;
			App.game.guiMgr.CloseFrame("Equipment");
			EquipmentFrame.UnRegister();
		}
		/// <summary>
		/// msg is "id,type" from a cost item tag; ids of 0 or less show nothing. Both parts are
		/// parsed, so a tag without a comma throws.
		/// </summary>
		private void Equipment_ClickCostItem(string msg)
		{
			int itemId = int.Parse(msg.Split(new char[]
			{
				','
			})[0]);
			int msg2 = int.Parse(msg.Split(new char[]
			{
				','
			})[1]);
			if (itemId > 0)
			{
				ToolTipsMgr.Instance.CreateItemTips(itemId, msg2);
			}
		}
		/// <summary>
		/// Opens the treasure frame on its equipment tab only when it is not already open; this
		/// window closes either way.
		/// </summary>
		private void Equipment_GoToTreasure(string msg)
		{
			if (JPTreasureFrame.Instance == null)
			{
				JPTreasureFrame.Register();
				App.game.guiMgr.ShowFrame("JPTreasure", false);
				JPTreasureFrame.Instance.SetEquipTap();
			}
			App.game.guiMgr.CloseFrame("Equipment");
			EquipmentFrame.UnRegister();
		}
		/// <summary>
		/// Asks for the base shop page under the "other" tag, then closes this window.
		/// </summary>
		private void Equipment_BuyDiamond(string msg)
		{
			MsgShop.SendFindShopLab(MsgShop.ShopType.BASE, MsgShop.ShopTagType.other);
			App.game.guiMgr.CloseFrame("Equipment");
			EquipmentFrame.UnRegister();
		}
		private void Equipment_Tips(string msg)
		{
			this.ShowTips(msg);
		}
		/// <summary>
		/// tag comes from tipEvent.Tag, set by the tab handlers; each known tag shows its own help
		/// text and an unknown tag shows nothing.
		/// </summary>
		private void ShowTips(string tag)
		{
			switch (tag)
			{
			case "strength":
				CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000304, null), string.Empty, null, false);
				break;
			case "synthesise":
				CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000305, null), string.Empty, null, false);
				break;
			case "devour":
				CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000306, null), string.Empty, null, false);
				break;
			case "diamond":
				CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000307, null), string.Empty, null, false);
				break;
			}
		}
	}
}
