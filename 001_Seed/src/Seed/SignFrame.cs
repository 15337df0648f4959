/*
 * Runs the monthly sign-in window. On Start it fills one slot per daily reward configured for the
 * current month, marks the days already signed, highlights the day that can be signed today, and
 * shows a pet model for the month. The sign-in state comes from MailMgr.Instance.CurSignInfo
 * (month, curSignDay, cansign), and rewards come from the s_sign_info table. Clicking the signable
 * slot sends a sign request, and clicking any other slot shows a tooltip for its item.
 * curClickItemIndex remembers the last clicked slot so UpdataCurSignItem can later mark that slot
 * as signed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    class SignFrame : GUIFrame
    {
		#region 成员变量
        /// <summary>
        /// 当前显示界面实例
        /// </summary>
        public static SignFrame Instance = null;

		/// <summary>
		/// The pet model currently shown in the window. UpdatePetModel destroys it and replaces it.
		/// </summary>
		public Model pet;

        /// <summary>
        /// Slot index of the last clicked item, starting at -1. UpdataCurSignItem looks up the sign
        /// config at this index plus one.
        /// </summary>
        protected int curClickItemIndex = -1;

        #endregion
        /// <summary>
        /// 注册界面
        /// </summary>
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<SignFrame>("Sign");
        }

        /// <summary>
        /// 注销界面
        /// </summary>
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Sign");
        }

        /// <summary>
        /// 注册事件
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Sign_ClickBg", new GUIMgr.ButtonEvent(Sign_ClickBg));
            App.game.guiMgr.RegisterEvent("Sign_Close", new GUIMgr.ButtonEvent(Sign_Close));
            App.game.guiMgr.RegisterEvent("Sign_Item", new GUIMgr.ButtonEvent(Sign_Item));
            App.game.guiMgr.RegisterEvent("Sign_FinishCreate", new GUIMgr.ButtonEvent(Sign_FinishCreate));
            App.game.guiMgr.RegisterCloseEvent("Sign", new GUIMgr.ButtonEvent(Sign_Close));
        }

        /// <summary>
        /// 注销事件
        /// </summary>
        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Sign_ClickBg");
            App.game.guiMgr.UnRegisterEvent("Sign_Close");
            App.game.guiMgr.UnRegisterEvent("Sign_Item");
            App.game.guiMgr.UnRegisterEvent("Sign_FinishCreate");
            App.game.guiMgr.UnRegisterCloseEvent("Sign");
        }

        #region 事件响应

        void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("Sign");
            UnRegister();
        }

        public override void Start()
        {
            base.Start();
            // InitUI sets the lights and tips text before UpdateSignItems fills the slots and
            // creates the pet model.
            InitUI();
            UpdateSignItems();
        }

        public override void Update()
        {
            base.Update();
        }
        #endregion


		#region 逻辑接口
		/// <summary>
		/// 初始化UI
		/// </summary>
		public void InitUI()
		{
			CommonTools.CreateLights(Sign.Instance.Model);
			Sign.Instance.setTipsText(App.game.multiLangMgr.GetText(700607));
		}

		public void UpdataCurSignItem()
		{
			// Config ids are taken as slot index plus one, so slot 0 reads id 1. With the initial
			// -1 it reads id 0.
			s_sign_info.s_sign_info_data data = s_sign_info.GetDataById(curClickItemIndex+1);

			if (data != null) {
				// showid is "type,id,count". When the type is BlueDiamond, the count in the third
				// field is reported to PlatformStatistics as a sign reward.
				string[] showid = data.showid.Split(new char[]{','});
	            if(int.Parse(showid[0]) == (int)lib.ItemType.BlueDiamond)
	            {
	                PlatformStatistics.VCAward(showid[2],"sign","yuanbao");
	            }
			}
			
			SignItem item = Sign.Instance.GetItemByIndex(curClickItemIndex);
			// The slot is shown as signed and its sign button hidden only when both the config row
			// and the slot exist. The sign tag is cleared in every case.
			if (data != null && item != null ) {
				item.Sigeobj.SetActive(true);
				item.signclick.gameObject.SetActive(false);
			}
			
			Sign.Instance.setSignTag(string.Empty);
		}
		

        private void UpdatePetModel(int petid, bool isforce = true)
        {
            // With isforce false, an existing model is kept. Otherwise the old model is destroyed
            // first, so an unknown petid leaves no pet shown.
            if (!isforce && pet != null)
                return;
            if (pet != null)
            {
                pet.DestroyModel();
                pet = null;
            }
            s_pet_info_info.s_pet_info_info_data data;
            data = s_pet_info_info.GetDataById(petid);
            if (data == null)
                return;

            string id = data.model;
            pet = ModelFact.CreateSingleModel(id);
            pet.baseModel.GetComponent<Animation>().wrapMode = UnityEngine.WrapMode.Loop;
            pet.baseModel.GetComponent<Animation>().CrossFade("breath");

            SkinnedMeshRenderer[] renders = pet.baseModel.GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 0; i < renders.Length; i++)
            {
                // Every skinned renderer gets the chooseCharacter shader, and the model and all
                // its descendants, inactive ones included, move to the GUI layer so the GUI camera
                // draws them.
                renders[i].material.shader = Shader.Find("Seed/chooseCharacter");
            }
            int layer = LayerMask.NameToLayer("GUI");
            pet.baseModel.layer = layer;
            Transform[] transforms = pet.baseModel.GetComponentsInChildren<Transform>(true);
            foreach (Transform ts in transforms)
            {
                ts.gameObject.layer = layer;
            }
            // The model is parented under Sign's Model anchor with a fixed local offset, scale 90
            // and a 147-degree yaw. The anchor's GUIModel UpCount is then reset to 0.
            pet.baseModel.transform.parent = (Sign.Instance.Model);
            pet.baseModel.transform.localPosition = new Vector3(-450, -50, -1000);
            float petScale = 90;
            pet.baseModel.transform.localScale = new Vector3(petScale, petScale, petScale);
            pet.baseModel.transform.eulerAngles = new Vector3(0, 147, 0);
            Sign.Instance.Model.GetComponent<GUIModel>().UpCount = 0;

            // The name comes from the first evolution row whose pet_id equals the pet's id. If no
            // such row exists, pets[0] throws.
            List<s_pet_evolution_info.s_pet_evolution_info_data> pets = s_pet_evolution_info.GetDataByQuery(new string[] { "pet_id" }, new string[] { "==" }, new string[] { data.id.ToString() });
            Sign.Instance.setPetName(App.game.multiLangMgr.GetText(pets[0].name));
        }

		public void UpdateSignItems()
		{
			string icon = string.Empty;
			string itemName = string.Empty;
			string bgIcon = string.Empty;
			string tipStr = string.Empty;
			
			// month + 1 is used both in the title and as the value of the month column in the
			// query, so the title and the slots describe the same month.
			Sign.Instance.setTitle(((MailMgr.Instance.CurSignInfo.month + 1).ToString() + App.game.multiLangMgr.GetText(700605)));
			
			List < s_sign_info.s_sign_info_data > signinfos = s_sign_info.GetDataByQuery(new string[] { "month" }, new string[] { "==" }, new string[] { (MailMgr.Instance.CurSignInfo.month + 1).ToString() });
			
			Sign.Instance.setSignTag(string.Empty);

            int i = 0;
            int petid = 0;
			for (; i < signinfos.Count; i++)
			{
				// Each query row is fetched again by id, and it is placed in the slot with the
				// same index as the row.
				s_sign_info.s_sign_info_data signinfo = s_sign_info.GetDataById(signinfos[i].id);
				SignItem item = Sign.Instance.GetItemByIndex(i);
				if(item != null && signinfo != null)
				{
					item.gameObject.SetActive(true);
                    // petid is overwritten on every row, so the pet shown is the one in the last
                    // configured row.
                    petid = signinfo.pet;
				    string data = signinfo.showid;
				    string[] parms = data.Split(new char[]{','});
				    // Rows whose showid has fewer than three comma-separated fields are skipped,
				    // and their slots keep their previous content.
				    if (parms.Length > 2) {
				        int itemtype = Convert.ToInt32(parms[0]);
				        int itemid = Convert.ToInt32(parms[1]);
				        int num = Convert.ToInt32(parms[2]);
				        // Slots below curSignDay are shown as already signed, with the signed mark
				        // on. Later slots have the mark off. Otherwise both branches fill the
				        // slots the same way. For example, curSignDay 3 marks slots 0, 1 and 2.
				        if (i < MailMgr.Instance.CurSignInfo.curSignDay)
				        {
							icon = CommonTools.GetPackageResIconName(itemtype,itemid);
				            bgIcon = CommonTools.GetPackageQualityBg(itemid, 5);
							itemName = CommonTools.GetPackageResName(itemtype,itemid);
							item.Icon.SetTexture(icon);
							if(itemtype == (int)lib.ItemType.Gold )
							{
								// Gold amounts go through NumberFormat. Every other type shows the
								// plain number.
								item.Number.text = CommonTools.NumberFormat((int)num);
							}else
							{
								item.Number.text = num.ToString();
							}
							item.name.text = App.game.multiLangMgr.GetText(70206, (i+1).ToString());
							
							item.bg.spriteName = bgIcon;
							item.Sigeobj.SetActive(true);
							item.signclick.gameObject.SetActive(false);
							
							item.itemid = itemid;
							item.itemType = itemtype;

                            // The slot whose id plus one equals cansign gets its sign button back
                            // and becomes the sign tag. For example, cansign 4 enables the slot
                            // with id 3 and sets the tag "3".
                            if (item.id+1 == MailMgr.Instance.CurSignInfo.cansign)
                            {
                                item.signclick.gameObject.SetActive(true);
                                Sign.Instance.setSignTag(item.id.ToString());
                            }

                            // A positive vip value shows the double-reward badge with text such as
                            // "V2" followed by the localized suffix.
                            if (signinfo.vip > 0)
                            {
                                item.doubleobj.SetActive(true);
                                item.vipdesc.text = "V" + signinfo.vip + App.game.multiLangMgr.GetText(700320);
                            }
                            else
                            {
                                item.doubleobj.SetActive(false);
                            }
				        }else
				        {
							icon = CommonTools.GetPackageResIconName(itemtype,itemid);
				            bgIcon = CommonTools.GetPackageQualityBg(itemid, 5);
							itemName = CommonTools.GetPackageResName(itemtype,itemid);
                            item.Icon.SetTexture(icon);
			                if(itemtype == (int)lib.ItemType.Gold )
			                {
                                item.Number.text = CommonTools.NumberFormat((int)num);
			                }else
			                {
                                item.Number.text = num.ToString();
			                }
                            item.name.text = App.game.multiLangMgr.GetText(70206, (i + 1).ToString());

                            item.bg.spriteName = bgIcon;
                            item.Sigeobj.SetActive(false);
                            item.signclick.gameObject.SetActive(false);

                            item.itemid = itemid;
                            item.itemType = itemtype;

                            if (item.id + 1 == MailMgr.Instance.CurSignInfo.cansign)
                            {
                                item.signclick.gameObject.SetActive(true);
                                Sign.Instance.setSignTag(item.id.ToString());
                            }

                            if (signinfo.vip > 0)
                            {
                                item.doubleobj.SetActive(true);
                                item.vipdesc.text = "V" + signinfo.vip + App.game.multiLangMgr.GetText(700320);	
                            }
                            else
                            {
                                item.doubleobj.SetActive(false);
                            }
				        }
				    }
				  }
            }
            UpdatePetModel(petid, true);

            // Focus goes to the signable day when there is one. Otherwise it goes to the last
            // signed day: cansign 0 and curSignDay 5 focus slot 4. When both values are 0, -1 is
            // passed.
            if (MailMgr.Instance.CurSignInfo.cansign != 0)
            {
                Sign.Instance.UpdateFocusSign(MailMgr.Instance.CurSignInfo.cansign - 1);
            }
            else
            {
                Sign.Instance.UpdateFocusSign(MailMgr.Instance.CurSignInfo.curSignDay - 1);
            }

            // i carries on from the config loop, so only the slots after the last configured day,
            // up to index 30, are hidden.
            for (; i < 31; i++)
            {
                SignItem item = Sign.Instance.GetItemByIndex(i);
                if (null != item)
                {
                    item.gameObject.SetActive(false);
                }
            }
		}
        #endregion

        #region 事件响应--发送服务器请求，收到服务器响应消息
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="msg"></param>
        void Sign_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("Sign");
            UnRegister();
        }
        void Sign_ClickBg(string msg)
        {
            App.game.guiMgr.CloseFrame("Sign");
            UnRegister();
        }

        void Sign_Item(string msg)
        {
            // Empty messages are ignored. Any other message must be a decimal slot index, or
            // Convert.ToInt32 throws.
            if (string.IsNullOrEmpty(msg))
                return;
            Debuger.Log("Sign_Item(" + msg + ")");
			curClickItemIndex = Convert.ToInt32(msg);
            // Clicking the slot that matches cansign sends the sign request. Any other slot that
            // holds an item shows that item's tooltip instead.
            if (curClickItemIndex+1 == MailMgr.Instance.CurSignInfo.cansign)
            {
                MsgActivities.SendSign();
            }else
            {
                SignItem item = Sign.Instance.GetItemByIndex(curClickItemIndex);
                if (item != null && item.itemid > 0)
                {
					ToolTipsMgr.Instance.CreateItemTips(item.itemid,item.itemType);
                }
            }
        }

        void Sign_FinishCreate(string msg)
        {
        }
        #endregion
    }
}
