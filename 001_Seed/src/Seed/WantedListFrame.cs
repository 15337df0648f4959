/*
 * A GUI frame registered under "WantedList" shows a challenge list, a cooldown timer and a 3D
 * avatar of the player. Start resets the cooldown display, shows the Denounce count and asks the
 * server for a refresh through MsgWanted. A sync callback keeps the Denounce label current. Update
 * counts cooltime down each frame while challenge is positive. initAvatar builds the avatar from
 * an equipment response and parents it under the view's Model transform, and UnRegisteEvents
 * destroys it. The purchase button opens a dialog whose confirm callback, BuyChallenge, either
 * requests a cooldown reset or redirects to recharge when diamonds are short.
 */
using System;
using DG.Tweening;
using UnityEngine;
using ProtoBuf;

namespace Seed
{
    internal class WantedListFrame : GUIFrame
    {
		/// <summary>
		/// Of these public fields, this file writes only cooltime, which Update counts down.
		/// challenge is read to gate the countdown and the menu badge.
		/// </summary>
		public int rank;
		public float rewardTime;
		public int rewardNum;
		public int challenge;
		/// <summary>
		/// Remaining cooldown in seconds. Update clamps it to 0 when it runs out.
		/// </summary>
		public float cooltime;
		/// <summary>
		/// The avatar built by initAvatar and rotated by ModelControl. Its GameObject is destroyed
		/// in UnRegisteEvents.
		/// </summary>
		private Model charactor;
		
		public static WantedListFrame Instance = null;
		
		/// <summary>
		/// With isopen true, the frame is shown right after it is registered.
		/// </summary>
		public static void Register(bool isopen = false)
		{
			App.game.guiMgr.RegisterFrame<WantedListFrame>("WantedList");
			if(isopen)
			{
				App.game.guiMgr.ShowFrame("WantedList", false);
			}
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("WantedList", false);
		}
		
        public override void RegisterEvents()
        {
			Instance = this;
						
			App.game.guiMgr.RegisterEvent("WantedList_Back", WantedList_Back);
			App.game.guiMgr.RegisterEvent("WantedList_Refresh", WantedList_Refresh);
			App.game.guiMgr.RegisterEvent("WantedList_Weapon", WantedList_Weapon);
			App.game.guiMgr.RegisterEvent("WantedList_Rank", WantedList_Rank);
			App.game.guiMgr.RegisterEvent("WantedList_Shop", WantedList_Shop);
			App.game.guiMgr.RegisterEvent("WantedList_Purchase", WantedList_Purchase);
			App.game.guiMgr.RegisterEvent("WantedList_SelectVival", WantedList_SelectVival);
			App.game.guiMgr.RegisterEvent("WantedList_FinishList", WantedList_FinishList);
			App.game.guiMgr.RegisterEvent("WantedList_Reward", WantedList_Reward);
			// Closing the frame through the GUI manager runs the same handler as the back button.
			App.game.guiMgr.RegisterCloseEvent("WantedList", WantedList_Back);
			
            // Paired with UnRegisterSyncLab in UnRegisteEvents, so the label callback does not
            // outlive the frame.
            App.game.localUserData.RegisterSyncLab(UpdateResLab);
        }
		
        public override void UnRegisteEvents()
        {
			Instance = null;
			
			// The avatar lives under the view's Model transform, so it is destroyed explicitly
			// before the reference is dropped.
			if(charactor != null)
			{
				UnityEngine.Object.Destroy(charactor.baseModel.gameObject);
				charactor = null;
			}
            			
			App.game.guiMgr.UnRegisterEvent("WantedList_Back");
			App.game.guiMgr.UnRegisterEvent("WantedList_Refresh");
			App.game.guiMgr.UnRegisterEvent("WantedList_Weapon");
			App.game.guiMgr.UnRegisterEvent("WantedList_Rank");
			App.game.guiMgr.UnRegisterEvent("WantedList_Shop");
			App.game.guiMgr.UnRegisterEvent("WantedList_Purchase");
			App.game.guiMgr.UnRegisterEvent("WantedList_SelectVival");
			App.game.guiMgr.UnRegisterEvent("WantedList_FinishList");
			App.game.guiMgr.UnRegisterEvent("WantedList_Reward");
			App.game.guiMgr.UnRegisterCloseEvent("WantedList");
            
            App.game.localUserData.UnRegisterSyncLab(UpdateResLab);
        }
		
		public override void Start()
        {
            base.Start();
          	
			// Hides the cooldown title and shows 0 until Update or a server reply sets real
			// values.
			WantedList.Instance.cooltimetitle.gameObject.SetActive(false);
			WantedList.Instance.Statistics_times.text = CommonTools.FormatTime(0);
			WantedList.Instance.Denource.text = App.game.localUserData.Denounce.ToString();
			MsgWanted.SendRefresh();	
        }
		
		private void UpdateResLab(profile.Sync.SyncType type, int item)
        {
            if (type == profile.Sync.SyncType.Denounce)
            {
                WantedList.Instance.Denource.text = App.game.localUserData.Denounce.ToString();
            }
        }
		
		/// <summary>
		/// Requests the list info. SendMsg(true) sends a refresh instead.
		/// </summary>
		public static void EnterWantedList()
		{   
            WantedListFrame.SendMsg(false);
		}
        
        public static void SendMsg(bool bStart)
        {
            if(bStart)
            {
                MsgWanted.SendRefresh();
            }
            else
            {
                MsgWanted.SendWantedListInfo();
            }
        }
		
        public override void Update()
        {
            base.Update();
            
            if (this.rewardTime > 0)
            {
            }
            
            // Counts down only while challenges remain. For example, cooltime 65.4 with deltaTime
            // 0.02 becomes 65.38 and is shown as FormatTime(65). On reaching 0 it clamps and hides
            // the title, and the next frame takes the else branch.
            if (this.challenge > 0 && this.cooltime > 0)
            {
                cooltime -= Time.deltaTime;
				WantedList.Instance.cooltimetitle.gameObject.SetActive(true);
				WantedList.Instance.Statistics_times.text = CommonTools.FormatTime((int)cooltime);
                if (cooltime <= 0.0f)
                {
                    WantedList.Instance.cooltimetitle.gameObject.SetActive(false);
                    cooltime = 0;
                }
            }
            else
            {
				WantedList.Instance.cooltimetitle.gameObject.SetActive(false);
				WantedList.Instance.Statistics_times.text = string.Empty;
				// A zero scale hides the purchase control whenever no cooldown is running.
				WantedList.Instance.Trans_Purchase.localScale = Vector3.zero;
            }
            
            for (int i = 0; i < WantedList.Instance.GetWantedListVivalCount(); i++ )
            {
                WantedListVivalItem item = WantedList.Instance.GetItemByIndex(i);
            }
        }
	
		/// <summary>
		/// Rotates the avatar about Y by the horizontal drag: with y at 170 and delta.x 10, the
		/// model turns to 160. It does nothing when no avatar exists.
		/// </summary>
		private void ModelControl(Vector2 delta)
        {
            if (charactor != null)
            {
                float y = charactor.baseModel.transform.eulerAngles.y - delta.x;
                charactor.baseModel.transform.eulerAngles = new Vector3(0f, y, 0f);
            }
        }
	
		/// <summary>
		/// Mesh names for each slot come from the response's equipment ids. Fashion ids of -1 mean
		/// none, and a fashion weapon replaces the weapon mesh.
		/// </summary>
		public void initAvatar(wanted.WantedListInfoResponse data)
        {
            Model mode = null;

            string head = s_item_info.GetDataById(data.equipment.head).mesh;
            string chest = s_item_info.GetDataById(data.equipment.chest).mesh;
            string ring = s_item_info.GetDataById(data.equipment.ring).mesh;
            string feet = s_item_info.GetDataById(data.equipment.shoes).mesh;
            string weapon = s_item_info.GetDataById(data.equipment.weapon).mesh;

            if (App.game.localUserData.fashionWeapon != -1) 
            {
                weapon = s_item_info.GetDataById(App.game.localUserData.fashionWeapon).mesh;
            }
            // A fashion chest switches to the fashion model, which takes only the chest and weapon
            // meshes. Careers outside 1 to 4 leave mode null in both branches.
            if (App.game.localUserData.fashionChest != -1)
            {
                chest = s_item_info.GetDataById(App.game.localUserData.fashionChest).mesh;
                if (App.game.localUserData.Career == 1)
                {
                    mode = ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", chest, weapon, 2);
                }
                else if (App.game.localUserData.Career == 2)
                {
                    mode = ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", chest, weapon, 1);
                }
                else if (App.game.localUserData.Career == 4)
                {
                    mode = ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", chest, weapon, 3);
                }
                else if (App.game.localUserData.Career == 3)
                {
                    mode = ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", chest, weapon, 1);
                }
            }
            else
            {
                if (App.game.localUserData.Career == 1)
                {
                    mode = ModelFact.CreateAvatarModel("ch_pc_hou_base", head, chest, ring, feet, weapon, 2);
                }
                else if (App.game.localUserData.Career == 2)
                {
                    mode = ModelFact.CreateAvatarModel("ch_pc_hu_base", head, chest, ring, feet, weapon, 1);
                }
                else if (App.game.localUserData.Career == 3)
                {
                    mode = ModelFact.CreateAvatarModel("ch_pc_tu_base", head, chest, ring, feet, weapon, 1);
                }
                else if (App.game.localUserData.Career == 4)
                {
                    mode = ModelFact.CreateAvatarModel("ch_pc_niu_base", head, chest, ring, feet, weapon, 3);
                }
            }

            // The avatar is stored before the wing is attached, because CreateWing receives
            // charactor.
            charactor = mode;

            // A wing is added only if s_wing_info has a row for the response's wing id.
            s_wing_info.s_wing_info_data dataWing = s_wing_info.GetDataById(data.wing_id);
            if (null != dataWing)
            {
                ModelFact.CreateWing(dataWing.model_id, charactor, App.game.localUserData.Career);
            }

            charactor.baseModel.name = "Profile_Avatar";
            // Loops the breath animation so the idle pose keeps playing.
            charactor.baseModel.GetComponent<Animation>().wrapMode = WrapMode.Loop;
            charactor.baseModel.GetComponent<Animation>().CrossFade("breath");
            SkinnedMeshRenderer skinnRender = charactor.baseModel.GetComponentInChildren<SkinnedMeshRenderer>();
            if (null != skinnRender)
            {
                skinnRender.material.shader = Shader.Find("Seed/chooseCharacter");
            }
            // Every MeshRenderer in the hierarchy gets the same shader as the skinned mesh.
            MeshRenderer[] meshs = charactor.baseModel.GetComponentsInChildren<MeshRenderer>();
            for (int i = 0; i < meshs.Length; i++)
            {
                meshs[i].material.shader = Shader.Find("Seed/chooseCharacter");
            }

            //weapon effect
            if (App.game.localUserData.fashionWeapon == -1)
            {
                ModelFact.CreateWeaponEffect(data.equipment.weapon, mode, true);
            }
            // Role effects are added only without a fashion chest, just as the weapon effect above
            // is added only without a fashion weapon.
            if (App.game.localUserData.fashionChest == -1)
            {
                ModelFact.CreateRoleEffect(
                    data.equipment.necklace,
                    data.equipment.head,
                    data.equipment.weapon,
                    data.equipment.chest,
                    data.equipment.ring,
                    data.equipment.shoes,
                    App.game.localUserData.Career,
                    mode,
                    true,
                    false);
            }

            GUIModel model = WantedList.Instance.Model.GetComponent<GUIModel>();
            if (null != model)
            {
                model.UpCount = 0;
            }
            // Layers are not inherited in Unity, so every descendant, including inactive ones (the
            // true argument), is moved to the GUI layer one by one.
            int ilayer = LayerMask.NameToLayer("GUI");
            charactor.baseModel.layer = ilayer;
            Transform[] ts = charactor.baseModel.GetComponentsInChildren<Transform>(true);
            foreach (Transform t in ts)
            {
                t.gameObject.layer = ilayer;
            }

            // Local position, scale and facing are set after parenting, so they are relative to
            // the Model transform.
            charactor.baseModel.transform.parent = WantedList.Instance.Model;
            charactor.baseModel.transform.localPosition = new Vector3(0f, -100f, 300f);
            charactor.baseModel.transform.localScale = new Vector3(110f, 110f, 110f);
            charactor.baseModel.transform.eulerAngles = new Vector3(0f, 170f, 0f);

            // Sets the "wanted" menu badge to 1 while challenges remain, and to 0 otherwise.
            App.game.localUserData.menuMgr.SetMenuInfoNum("wanted", (this.challenge > 0) ? 1 : 0);
        }
	
		private void WantedList_Reward(string msg)
		{
			// Relies on Instance being set by the time Register(true) returns, since SetUI is
			// called on it immediately.
			WantedRewardFrame.Register(true);
			WantedRewardFrame.Instance.SetUI(); 
		}
		
		private void WantedList_Shop(string msg)
		{
			MsgShop.SendFindShopLab(MsgShop.ShopType.BASE, MsgShop.ShopTagType.mingshen);
		}
	
		private void WantedList_Back(string msg)
		{
			App.game.guiMgr.CloseFrame("WantedList");			
			UnRegister();
		}
		
		private void WantedList_Refresh(string msg)
		{
			MsgWanted.SendRefresh();
		}
		
		private void WantedList_Weapon(string msg)
		{
			MsgWeapon.Show();
		}
		
		private void WantedList_Rank(string msg)
		{
			MsgRank.SendFindRankingByType(ranking.RankingType.WANTED);
		}
	
		private void WantedList_Purchase(string msg)
		{
			// BuyChallenge is the confirm callback. The displayed price is the same config value
			// BuyChallenge compares against.
			PurchaseDialogFrame.Purchase(
				App.game.multiLangMgr.GetText(700601),
				App.game.multiLangMgr.GetText("buy_challenge_title"),
                App.game.multiLangMgr.GetText("Price") + ":",
				SysDef.GetConfig("pvp_wanted_time_cd_dimond"),
                "coin_icon", 32, 32,
				BuyChallenge);
		}
		
		private void WantedList_SelectVival(string msg)
		{
			// msg must be the target's numeric id; long.Parse throws otherwise.
			long id = long.Parse(msg);
			Debuger.Log("WantedList_SelectVival " + id);
			
			MsgWanted.SendChallenge(id);
		}
	
		private void WantedList_FinishList(string msg)
		{
		}
		
		private void BuyChallenge()
		{
			// The price is compared with blue plus red diamonds combined. With a price of 50 and
			// 20 of each, 50 > 40, so the dialog is closed and unregistered and recharge opens.
			// With enough diamonds, the cooldown reset is sent.
			string cd = SysDef.GetConfig("pvp_wanted_time_cd_dimond");
			int diamonds = Convert.ToInt32(cd);
			if(diamonds > (App.game.localUserData.Diaminds_Blue + App.game.localUserData.Diaminds_Red))
			{
				App.game.guiMgr.CloseFrame("PurchaseDialog");
				App.game.guiMgr.UnRegisterFrame("PurchaseDialog", false);
                RechargeTapFrame.Show();
                RechargeFrame.Register(false);
                RechargeFrame.Instance.open();
				return;
			}
			MsgWanted.SendResetCooldown();
		}
    }
}
