/*
 * Shows the mail chosen through MailMgr.CurMailID: its title, body, days left and a grid of
 * attachments paged six to a page. InitItemPage must run before UpdateCurMail or ClearItems,
 * because it sets Num, the number of slots those loops walk. The Get button claims the attachments
 * of a mail that has them, or deletes a mail that has none and closes. Clicking an attachment
 * opens item tips for a positive id.
 */
namespace Seed
{
    using System;
    using UnityEngine;
	
    class MailContentFrame : GUIFrame
    {
		public static MailContentFrame Instance = null;
		
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<MailContentFrame>("MailContent");
        }
		
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("MailContent", false);
        }
		
        public MailContentFrame()
        {
			
        }
		
        public override void RegisterEvents()
        {
			Instance = this;
			
            App.game.guiMgr.RegisterEvent("MailContent_Cancel", MailContent_Cancel);
            App.game.guiMgr.RegisterEvent("MailContent_Get", MailContent_Get);
			App.game.guiMgr.RegisterEvent("MailContent_Item", MailContent_Item);
			App.game.guiMgr.RegisterEvent("MailContent_Init", MailContent_Init);
        }
		
        public override void UnRegisteEvents()
        {
			Instance = null;
			
            App.game.guiMgr.UnRegisterEvent("MailContent_Cancel");
            App.game.guiMgr.UnRegisterEvent("MailContent_Get");
			App.game.guiMgr.UnRegisterEvent("MailContent_Item");
			App.game.guiMgr.UnRegisterEvent("MailContent_Init");
        }
		
        private void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("MailContent");
			
            UnRegister();
        }
		
		
        public override void Start()
        {
            base.Start();
        }
		
        public override void Update()
        {
            base.Update();
        }
		
		/// <summary>
		/// Num is page * 6, set by InitItemPage. It stays 0 until then, so no slots are touched.
		/// </summary>
		private int Num=0;
		private int page=0;
		public void InitItemPage()
		{
			bool isOne = true;
			
			MailInfo curInfo = MailMgr.Instance.GetMailById(MailMgr.Instance.CurMailID);
			
			if(curInfo == null)
			{
				return;
			}
			
			int Count = curInfo.MailItemList.Count;
			if(Count>0)
			{
				// The page count is Count / 6 rounded up. For example, 6 items give 1 page, 7 give
				// 2 and 12 give 2.
				int n = Count/6;
				if(Count%6==0)
				{
					if(n==0)
					{
                        page = n + 1;
					}
					else
					{
                        page = n;
					}
				}
				else
				{
                    page = n + 1;
				}
				
				// With more than one page the arrows stay in place. With one page or no items,
				// both arrows move to postPagePos.
				if(page > 1){	//超过一面
					isOne = false;
				}
				
                Num = page * 6;
                MailContent.Instance.mailObjsController.AddPages(page);
			}
			
			if(isOne){
				MailContent.Instance.mailObjsController.arrowLeft.transform.position = MailContent.Instance.mailObjsController.postPagePos;
				MailContent.Instance.mailObjsController.arrowRight.transform.position = MailContent.Instance.mailObjsController.postPagePos;
			}
			
			// Raised through guiMgr, so whatever is registered under "MailContent_Init" runs.
			App.game.guiMgr.sendEvnet("MailContent_Init", string.Empty);
			
		}

		private void MailContent_Init(string msg)
		{
		}

        /// <summary>
        /// Converts seconds to whole days and adds one. For example, 90000 s gives 1 day, returned
        /// as 2, and 0 returns 1.
        /// </summary>
        public int GetRemainDay(int time)
        {
            int remainTime = time / 60 / 60 / 24;
            remainTime++;
            return remainTime;
        }
		
		/// <summary>
		/// A non-zero day overrides the days computed from the mail's remaintime.
		/// </summary>
		public void UpdateCurMail(int day = 0)
		{	
			MailInfo curInfo = MailMgr.Instance.GetMailById(MailMgr.Instance.CurMailID);
			if(curInfo != null)
            {
                MailContent.Instance.MailDesc.text = curInfo.content;
                MailContent.Instance.Title.text = curInfo.title;
                // bOther picks the button label. The same flag decides what MailContent_Get does.
                if (curInfo.bOther)
                {
					 MailContent.Instance.buttonLabel.text = App.game.multiLangMgr.GetText(13046);
                }
                else
                {
                    MailContent.Instance.buttonLabel.text = App.game.multiLangMgr.GetText(13047);
                }
				
				if(day != 0)
				{
					MailContent.Instance.DayLabel.text = day.ToString();
				}
				else
				{
                    MailContent.Instance.DayLabel.text = this.GetRemainDay(curInfo.remaintime).ToString();
				}
				

                for (int i = 0; i < Num; i++)
                {
                    // Slots past the item count are hidden.
                    if (i < curInfo.MailItemList.Count)
                    {
                        ContentItem item = MailContent.Instance.mailObjsController.GetItemByIndex(i);
                        if (item != null)
                        {
                            item.gameObject.SetActive(true);

                            MailItemData itemdata = (MailItemData)curInfo.MailItemList[i];

                            string iconName = CommonTools.GetPackageResIconName(itemdata.type, itemdata.id);
                            string bgName = CommonTools.GetPackageQualityBg(itemdata.id, 5);

                            // Only type 5 items carry their id as the tag. Other types get "0",
                            // which matches MailContent_Item's rule that ids of 0 or less open no
                            // tips.
                            if (itemdata.type == 5)
                            {
                                item.icon.SetTexture(iconName);

                                item.bg.spriteName = bgName;
                                if (itemdata.count > 0)
                                {
                                    item.count.text = CommonTools.NumberFormat(itemdata.count);
                                }
                                else
                                {
                                    item.count.text = string.Empty;
                                }

                                NGUIButtonEvent _event = item.GetComponent<NGUIButtonEvent>();
                                _event.Tag = itemdata.id.ToString();
                            }
                            else
                            {
                                item.icon.SetTexture(iconName);

                                item.bg.spriteName = bgName;
                                if (itemdata.count > 0)
                                {
                                    item.count.text = CommonTools.NumberFormat(itemdata.count);
                                }
                                else
                                {
                                    item.count.text = string.Empty;
                                }

                                NGUIButtonEvent _event = item.GetComponent<NGUIButtonEvent>();
                                _event.Tag = "0";
                            }
                        }
                    }
                    else
                    {
                        ContentItem item = MailContent.Instance.mailObjsController.GetItemByIndex(i);

                        if (item != null)
                        {
                            item.gameObject.SetActive(false);
                        }
                    }
                }

                // The scroll height is the text height minus 140, clamped at 0. For example, 300
                // gives 160 and 100 gives 0.
                float height = MailContent.Instance.MailDesc.height - 140;

                if (height < 0)
                {
                    height = 0;
                }
                MailContent.Instance.SetPanelController(height);
				
			}else{
				// When the mail is not found, all Num slots are hidden.
				ClearItems();
			}
			
		}
		
		public void ClearItems()
		{
			for(int i = 0; i < Num; i++)
            {
                ContentItem item = MailContent.Instance.mailObjsController.GetItemByIndex(i);

				if(item != null)
				{
                    item.gameObject.SetActive(false);
				}
			}
		}

        #region incoming callbacks functions

        private void MailContent_Get(string msg)
        {
            MailInfo curInfo = MailMgr.Instance.GetMailById(MailMgr.Instance.CurMailID);

            if (curInfo != null)
            {
                // A mail with attachments gets a receive request and the frame stays open. Any
                // other mail is deleted and the frame closes.
                if (curInfo.bOther)
                {
                    MsgMail.ReceiveAttachment(curInfo.id);
                }
                else
                {
                    MsgMail.DelMail(curInfo.id);
                    CloseDialog();
                }
            }
        }

		private void MailContent_Item(string msg)
		{
			// Convert.ToInt32 returns 0 for a null string and throws for non-numeric text.
			int id = Convert.ToInt32(msg);
			if(id > 0)
			{
				ToolTipsMgr.Instance.CreateItemTips(id, (int)ItemBagType.ITEM);
			}
		}

        private void MailContent_Cancel(string msg)
        {
            CloseDialog();
        }
		
        #endregion
    }
}
