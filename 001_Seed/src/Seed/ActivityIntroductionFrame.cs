/*
 * Popup describing an activity. Register also shows it, and Start clears the item slots. The
 * caller then sets the text with SetActivityInfo and fills the rewards with AddItems, using a drop
 * packet row whose column is picked by the player's career. Each reward slot's button Tag holds
 * "itemId,typeId", which the tooltip handler reads back to open item tips. The close button, a
 * background click and the registered close event all close and unregister the frame.
 */
using UnityEngine;

namespace Seed
{
	class ActivityIntroductionFrame : GUIFrame
	{
		
		public static ActivityIntroductionFrame Instance = null;
		static public void Register()
		{
			App.game.guiMgr.RegisterFrame<ActivityIntroductionFrame>("ActivityIntroduction");
			App.game.guiMgr.ShowFrame("ActivityIntroduction", false);
		}

		static public void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("ActivityIntroduction", false);
		}

		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("ActivityIntroduction_ClickBg", ActivityIntroduction_ClickBg);
			App.game.guiMgr.RegisterEvent("ActivityIntroduction_Close", ActivityIntroduction_Close);
			App.game.guiMgr.RegisterEvent("ActivityIntroduction_Tooltips", ActivityIntroduction_Tooltips);
			App.game.guiMgr.RegisterCloseEvent("ActivityIntroduction", ActivityIntroduction_Close);
		}

		public override void UnRegisteEvents()
		{
			App.game.guiMgr.UnRegisterEvent("ActivityIntroduction_ClickBg");
			App.game.guiMgr.UnRegisterEvent("ActivityIntroduction_Close");
			App.game.guiMgr.UnRegisterEvent("ActivityIntroduction_Tooltips");
			Instance = null;
			App.game.guiMgr.UnRegisterCloseEvent("ActivityIntroduction");
		}

		//操作事件
		void CloseDialog()
		{
			App.game.guiMgr.CloseFrame("ActivityIntroduction");
			UnRegister();
		}

		public override void Start()
		{
			base.Start();
			//界面开始事件

			ActivityIntroduction.instance.ResetItems();
			

		}

		public override void Update()
		{
			//界面更新事件
			base.Update();
		}

		public void SetActivityInfo(string str){
			ActivityIntroduction.instance.desc.text = str;
			// Only the part of the text taller than 280 needs scrolling: a height of 400 gives
			// 120, and a height of 200 is clamped to 0.
			var h = ActivityIntroduction.instance.desc.height - 280;
			if(h<0){
				h = 0;
			}
			ActivityIntroduction.instance.SetPanelController(h);
		}

		public void AddItems(int id){
			s_drop_packet_info.s_drop_packet_info_data dataInfo = s_drop_packet_info.GetDataById(id);
			if (dataInfo != null) {
				string packet = string.Empty;
				// Careers 1 to 4 pick their own drop column. Any other career leaves packet empty,
				// which falls through to the shared packet below.
				switch (App.game.localUserData.Career) {
				case 1:
					packet = dataInfo.hzdropout;
					break;
				case 2:
					packet = dataInfo.hldropout;
					break;
				case 4: 
					packet = dataInfo.kndropout;
					break;
				case 3: 
					packet = dataInfo.tzdropout;
					break;
				}

				// A column shorter than two characters, including an empty one, counts as absent,
				// and the shared packet is used instead.
				if (packet.Length < 2) {
					packet = dataInfo.packet;
				}
				// Entries are separated by ';' and their fields by ','. The first field is the
				// type id and the second the item id. Entries with fewer than three fields are
				// skipped. For example "5,1001,1;13,2002,3" fills slots 0 and 1.
				string[] itemAry = packet.Split(';');
				for (int j = 0; j < itemAry.Length; j++) {
					string itemInfo = itemAry[j];
					string[] propArray = itemInfo.Split(',');
					if (propArray.Length > 2) {
						int typeid = System.Convert.ToInt32(propArray[0]);
						int itemid = System.Convert.ToInt32(propArray[1]);
						// The slot index follows the entry index j, so a skipped entry leaves its
						// slot untouched rather than shifting later items down.
						ActivityInfoItem item = ActivityIntroduction.instance.GetItemByIndex (j);
						if (item != null) {
							item.gameObject.SetActive(true);
							NGUIButtonEvent button = item.GetComponent<NGUIButtonEvent>();
							// The tag order is item id first, then type id, which is the order the
							// tooltip handler parses.
							button.Tag = itemid.ToString() + ","+typeid.ToString();
							string iconName = string.Empty;
							// Types 5 and 13 take their icon, quality and effect from the item
							// table. If that row is missing, the slot is shown without a texture.
							// All other types use the generic icon with quality and effect 0.
							if (typeid == 5 || typeid == 13) {
								s_item_info.s_item_info_data itemData = s_item_info.GetDataById (itemid);
								if (itemData != null) {
									iconName = CommonTools.GetPackageResIconName (typeid, itemid);
									item.icon.SetTexture (iconName);
									item.SetQuality (itemData.quality);
									item.SetEffect (GetEffectIndex (itemData.quality));
								}
							} else {
								iconName = CommonTools.GetPackageResIconName (typeid, 0);
								item.icon.SetTexture (iconName);
								item.SetQuality (0);
								item.SetEffect (0);
							}
						}
					}
				}
			}
			
		}

		void ActivityIntroduction_ClickBg(string msg){
			App.game.guiMgr.CloseFrame("ActivityIntroduction");
			UnRegister();
		}

		void ActivityIntroduction_Close(string msg){
			App.game.guiMgr.CloseFrame("ActivityIntroduction");
			UnRegister();
		}

		void ActivityIntroduction_Tooltips(string msg){
			// The message is read as "itemId,category". Non-numeric fields throw, and an id of 0
			// or below opens no tips.
			int id = int.Parse(msg.Split(',')[0]);
			int category = int.Parse(msg.Split(',')[1]);
			if (id > 0) {
				ToolTipsMgr.Instance.CreateItemTips (id, category);
			}
		}

		/// <summary>
		/// Maps quality to an effect index: yellow gives 1, orange 2, purple 3 and blue 4, while
		/// normal, green and any unknown value give 0.
		/// </summary>
		public int GetEffectIndex(int quality)
		{
			int effectIndex = 0;
			switch ((EquipmentCommon.EquipQuality_E)quality) {
			case EquipmentCommon.EquipQuality_E.normal:
				effectIndex = 0;
				break;
			case EquipmentCommon.EquipQuality_E.green:
				effectIndex = 0;
				break;
			case EquipmentCommon.EquipQuality_E.blue:
				effectIndex = 4;
				break;
			case EquipmentCommon.EquipQuality_E.purple:
				effectIndex = 3;
				break;
			case EquipmentCommon.EquipQuality_E.orange:
				effectIndex = 2;
				break;
			case EquipmentCommon.EquipQuality_E.yellow:
				effectIndex = 1;
				break;
			default:
				effectIndex = 0;
				break;
			}
			return effectIndex;
		}
	}
}
