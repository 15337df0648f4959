/*
 * Runs the "Mail" list frame. It shows up to 30 mails, opens one for reading, clears opened mails
 * after a confirm dialog, and can claim every attachment in one run. Mail_GetAll counts the
 * unclaimed attachment mails, capped at 30, and shows a progress panel. Update then calls
 * getAllMails every frame. Every 2 seconds, and only while hasResponsed is true, it takes the next
 * unreceived mail. It marks the mail as claimed locally, refreshes its row and counters, and sends
 * the receive request. hasResponsed is public and is reset to false after each request, so each
 * step waits until it is set true again.
 */
namespace Seed
{
    using UnityEngine;
	
    class MailFrame : GUIFrame
    {
		public static MailFrame Instance = null;
		
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<MailFrame>("Mail");
        }
		
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Mail", false);
        }
		
        public MailFrame()
        {
			
        }
		
		/// <summary>
		/// Last clicked list index, or -1 before any click.
		/// </summary>
		private int curClickItemIndex = -1;
		
        public override void RegisterEvents()
        {
			Instance = this;
			
            // event
            App.game.guiMgr.RegisterEvent("Mail_Content", Mail_Content);
            App.game.guiMgr.RegisterEvent("Mail_Clear", Mail_Clear);
            App.game.guiMgr.RegisterEvent("Mail_Close", Mail_Close);
            App.game.guiMgr.RegisterEvent("Mail_ClickBg", Mail_ClickBg);
            App.game.guiMgr.RegisterCloseEvent("Mail", Mail_Close);

            App.game.guiMgr.RegisterEvent("Mail_GetAll", Mail_GetAll);
            App.game.guiMgr.RegisterEvent("Mail_CancleGetAll", Mail_CancleGetAll);
            App.game.guiMgr.RegisterEvent("Mail_CloseGetAll", Mail_CloseGetAll);
        }
		
        public override void UnRegisteEvents()
        {
			Instance = null;
			
            App.game.guiMgr.UnRegisterEvent("Mail_Content");
            App.game.guiMgr.UnRegisterEvent("Mail_Clear");
            App.game.guiMgr.UnRegisterEvent("Mail_Close");
            App.game.guiMgr.UnRegisterEvent("Mail_ClickBg");
            App.game.guiMgr.UnRegisterCloseEvent("Mail");
            App.game.guiMgr.UnRegisterEvent("Mail_GetAll");
            App.game.guiMgr.UnRegisterEvent("Mail_CancleGetAll");
            App.game.guiMgr.UnRegisterEvent("Mail_CloseGetAll");
        }
		
        private void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("Mail");
			
            UnRegister();
        }
		
		#region 邮件全部领取
		
		private int current = 0;
		private int max = 0;
		public bool gettingMails = false;
		public bool hasResponsed = false;
		private float timer = 0;
		
		private void Mail_GetAll(string msg)
		{
			// Starting at 2 lets the first request go without waiting.
			timer = 2;
			
			max = getMailsCountContainItem();
			
			if(max > 30)
			{
				max = 30;
			}
			
			// With nothing to claim, a tip is shown and the panel stays closed.
			if(max <= 0)
			{
				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(10000081));
				return;
			}
			
			current = 0;

			setMsgBoxText();

            MailMgr.Instance.SortMail();
            Mail.Instance.setProgressPanel(true);

			gettingMails = true;
            // Set to true so the first tick is allowed to send.
            hasResponsed = true;
		}
		
		private void Mail_CancleGetAll(string msg)
		{
			this.gettingMails = false;
            Mail.Instance.setProgressPanel(false);
		}
		
		private void Mail_CloseGetAll(string msg)
		{
			this.gettingMails = false;
            Mail.Instance.setProgressPanel(false);
		}

		private void setMsgBoxText()
		{
			// Shows the remaining and total counts. For example, max 5 and current 2 give "3" and
			// "5". When current reaches max, the panel closes.
			string getMailStr = App.game.multiLangMgr.GetText(10000080, (max - current).ToString(), max.ToString());

			Mail.Instance.setProgressText(getMailStr);
			
			if(current >= max)
			{
				this.Mail_CloseGetAll(string.Empty);
			}
		}
		
		public override void Update ()
		{
			base.Update ();
			
			getAllMails();
		}
		
		private void getAllMails()
		{
			if(gettingMails)
			{
				if(current < max)
				{
					// The timer only advances while claims remain.
					timer += Time.deltaTime; 
					
					if(timer >= 2 && hasResponsed)
					{
						timer = 0;
						hasResponsed = false;
						
						MailInfo info = MailMgr.Instance.GetUnreceiveMail();
						if(info != null)
						{
							updateCurrentMailState(info);
							
							// Only a mail with attachments advances current and sends a request.
							// Otherwise hasResponsed stays false, and the loop waits until it is
							// set true again.
							if(info.bOther)
							{
								current ++;
								setMsgBoxText();
								MsgMail.ReceiveAttachment(info.id);
							}
						}
						else
						{
							gettingMails = false;
							Mail.Instance.setProgressPanel(false);
						}
						
					}
				}
			}
		}
		
		private void updateCurrentMailState(MailInfo info)
		{
			if(info != null)
			{
                // The state changes locally before the request, so the row's icon turns to read at
                // once.
                if (info.state != (int)eMailState.GotAttachment)
				{
                    info.state = (int)eMailState.GotAttachment;
				}
				
				// CurMailID is switched to this mail because UpdateCurMailState reads it.
				MailMgr.Instance.CurMailID = info.id;
				UpdateCurMailState();

                App.game.localUserData.curMailNum = MailMgr.Instance.GetCloseMailCount();
                MainCityFuncFrame.Instance.UpdateMailCount(false);
			}
		}

        /// <summary>
        /// Counts mails with attachments that are in the NoRead or HasRead state, across the whole
        /// list and not just the first 30.
        /// </summary>
        public int getMailsCountContainItem()
        {
            int count = 0;
            for (int i = 0; i < MailMgr.Instance.MailList.Count; i++)
            {
                if (MailMgr.Instance.MailList[i].bOther)
                {
                    if (MailMgr.Instance.MailList[i].state == (int)eMailState.NoRead || MailMgr.Instance.MailList[i].state == (int)eMailState.HasRead)
                    {
                        ++count;
                    }
                }
            }
            return count;
        }
		#endregion
		
        public override void Start()
        {
            base.Start();
        }
		
        /// <summary>
        /// Shows only the largest whole unit. For example, 90000 s gives 1 day, 3700 s gives 1
        /// hour, and 59 s drops to the minimum of 1 minute.
        /// </summary>
        public string GetTimes(int time)
        {
            string str = string.Empty;
            int day = time / 60 / 60 / 24;
            int hour = time / 60 / 60;
            int minute = time / 60;
            if (day > 0)
            {
                str = day.ToString() + App.game.multiLangMgr.GetText(13045);
            }
            else if (hour > 0)
            {
                str = hour.ToString() + App.game.multiLangMgr.GetText(13044);
            }
            else if (minute > 0)
            {
                str = minute.ToString() + App.game.multiLangMgr.GetText(13043);
            }
            else
            {
                minute = 1;
                str = minute.ToString() + App.game.multiLangMgr.GetText(13043);
            }

            return str;
        }
		
        public void AddMails()
        {
            for (int i = 0; i < MailMgr.Instance.GetMailListCount(); i++)
            {
                if (i < 30)
                {
                    MailInfo info = MailMgr.Instance.GetMailByIndex(i);

                    string mainTex = string.Empty;
                    string seqTex;
                    string titleStr;

                    string overTime = GetTimes(info.time);
                    titleStr = info.title;

                    // A state outside the three listed leaves the state icon empty.
                    if (info.state == (int)eMailState.NoRead)
                    {
                        mainTex = "icon_mail_unread";
                    }
                    else if (info.state == (int)eMailState.HasRead || info.state == (int)eMailState.GotAttachment)
                    {
                        mainTex = "icon_mail_read";
                    }

                    if (info.bOther)
                    {
                        seqTex = "icon_mail_fujian";
                    }
                    else
                    {
                        seqTex = string.Empty;
                    }

                    Mail.Instance.AddItem(i, mainTex, titleStr, seqTex, string.Empty, overTime);
                }
            }

			this.UpdateCount();
        }
		
        public void UpdateMails()
        {
            int Num = 0;
            for (int i = 0; i < MailMgr.Instance.GetMailListCount(); i++)
            {
                if (i < 30)
                {
                    MailInfo info = MailMgr.Instance.GetMailByIndex(i);

                    string seqTex = string.Empty;
                    string mainTex;
                    string titleStr;

                    string overTime = GetTimes(info.time);
                    titleStr = info.title;


                    if (info.state == (int)eMailState.NoRead)
                    {
                        seqTex = "icon_mail_unread";
                    }
                    else if (info.state == (int)eMailState.HasRead || info.state == (int)eMailState.GotAttachment)
                    {
                        seqTex = "icon_mail_read";
                    }

                    if (info.bOther)
                    {
                        mainTex = "icon_mail_fujian";
                    }
                    else
                    {
                        mainTex = string.Empty;
                    }

                    // The variable names are swapped compared with AddMails, but the positions
                    // match: the state icon is second and the attachment icon fourth.
                    Mail.Instance.UpdateItem(i, seqTex, titleStr, mainTex, string.Empty, overTime);

                    Num++;
                }
            }

            // Passes the number of rows just refreshed, at most 30.
            Mail.Instance.DeleteMails(Num);
            UpdateCount();
        }
		
        public void UpdateCount()
        {
            int curMail = MailMgr.Instance.GetMailListCount();
            // The count label is capped at 30 out of 30.
            if (curMail > 30)
            {
                curMail = 30;
            }

            Mail.Instance.SetMailCount(curMail, 30);
        }
		
        public void UpdateCurMailState()
        {
            int index = MailMgr.Instance.FindMailIndexById(MailMgr.Instance.CurMailID);
            // Does nothing when the current ID is not in the list.
            if (index == -1)
            { return; }
                
            MailInfo curInfo = MailMgr.Instance.GetMailById(MailMgr.Instance.CurMailID);
			
            string ico = string.Empty;
            if (curInfo.state == (int)eMailState.NoRead)
            {
                ico = "icon_mail_unread";
            }
            else if (curInfo.state == (int)eMailState.HasRead || curInfo.state == (int)eMailState.GotAttachment)
            {
                ico = "icon_mail_read";
            }
				
            Mail.Instance.UpdataState(index, ico);
        }
		
		
        #region incoming callbacks functions

        private void Mail_Content(string msg)
        {
			Debuger.Log("Mail_Content");
			
			// int.Parse throws if msg is not a number.
			curClickItemIndex = int.Parse(msg);
					
			MailMgr.Instance.CurMailIndex = curClickItemIndex;
			
			MailInfo info = MailMgr.Instance.GetMailByIndex(curClickItemIndex);
			if(info != null)
            {
				// The index is stored even when no mail is found. The ID and the read request
				// follow only for an existing mail.
				MailMgr.Instance.CurMailID = info.id;
				
				MsgMail.ReadMail(info.id);
			}
			
        }

        private void Mail_Clear(string msg)
        {
            SelectDialogFrame.SelectDisplay(
                App.game.multiLangMgr.GetText(12308),
                string.Empty, 
                App.game.multiLangMgr.GetText("button_cancel"), 
                App.game.multiLangMgr.GetText("button_ensure"),
                ClearMail);
        }
			
		private void ClearMail(int id)
        {
            // Choice 2 sends the delete-opened-mails request and closes the dialog. Choice 1 only
            // closes the dialog, and any other choice does nothing.
            if (id == 2)
            {
                MsgMail.DelOpenMail();

                App.game.guiMgr.CloseFrame("SelectDialog");
                App.game.guiMgr.UnRegisterFrame("SelectDialog", false);
            }
            else if (id == 1)
            {
                App.game.guiMgr.CloseFrame("SelectDialog");
                App.game.guiMgr.UnRegisterFrame("SelectDialog", false);
            }
        }

        private void Mail_Close(string msg)
        {
            // Does the same as CloseDialog, written inline; Mail_ClickBg repeats it.
            App.game.guiMgr.CloseFrame("Mail");

            UnRegister();
            
        }

        private void Mail_ClickBg(string msg)
        {
            App.game.guiMgr.CloseFrame("Mail");

            UnRegister();
        }

        #endregion
    }
}
