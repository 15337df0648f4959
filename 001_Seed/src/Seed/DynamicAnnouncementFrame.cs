/*
 * Fetches the announcement list over HTTP and drives the paged announcement board. Start builds
 * the request URL from the platform id and a fixed osType, and Update polls the WWW request each
 * frame; when it completes, the JSON reply's queryList is parsed into the static announcements
 * list, or the list is cleared and announcementIsNull set, then Init fills the first page of four
 * banners and the request is dropped. Page buttons and arrows refill the four banner slots from
 * the list by offset, and banner clicks look up an item by id to show its detail. The list is
 * static, so addAnnouncements replaces it for every user of the class.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Boomlagoon.JSON;

namespace Seed
{
	/// <summary>
	/// One parsed announcement; each field is copied from its JSON key, with show taken from
	/// ui_show.
	/// </summary>
	class announcementItem
	{
		public int id;
		public int type;
		public string icon;
		public string title;
		public string text;
		public long beginTime;
		/// <summary>
		/// Above 0 puts the item into the main texture carousel and shows its picture in the detail
		/// view.
		/// </summary>
		public int show;
		
		public announcementItem(int ID, int Type, string Icon, string Title, string Text, long BeginTime, int Show)
		{
			id = ID;
			type = Type;
			icon = Icon;
			title = Title;
			text = Text;
			beginTime = BeginTime;
			show = Show;
		}
	}
	
	class DynamicAnnouncementFrame:GUIFrame
	{
		/// <summary>
		/// Banners per page; also the stride used for page offsets.
		/// </summary>
		private const int maxBannerCountPerPage = 4;
		
		/// <summary>
		/// 1-based page number; pageNext and pageFront step it by one and pageNo sets it directly.
		/// </summary>
		private int currentPageNo = 1;
		/// <summary>
		/// Number of pages, never below 1 after Init.
		/// </summary>
		private int pageNum;
	
		#region 初始化设置
		//virtual 虚函数
		//abstract 纯虚函数
		//override 重写方法
		
		public static DynamicAnnouncementFrame Instance = null;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<DynamicAnnouncementFrame>("DynamicAnnouncement");
			// Registering also shows the frame, so callers do both in one call.
			App.game.guiMgr.ShowFrame("DynamicAnnouncement");
		}
		
		public static void UnRegister ()
		{
			App.game.guiMgr.UnRegisterFrame("DynamicAnnouncement");
		}
		
		public override void RegisterEvents ()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("DynamicAnnouncement_Icon", DynamicAnnouncement_Icon);
			App.game.guiMgr.RegisterEvent("DynamicAnnouncement_righttIcon", DynamicAnnouncement_righttIcon);
			App.game.guiMgr.RegisterEvent("DynamicAnnouncement_leftIcon", DynamicAnnouncement_leftIcon);
			App.game.guiMgr.RegisterEvent("DynamicAnnouncement_pageLeft", DynamicAnnouncement_pageLeft);
			App.game.guiMgr.RegisterEvent("DynamicAnnouncement_pageRight", DynamicAnnouncement_pageRight);
			App.game.guiMgr.RegisterEvent("DynamicAnnouncement_page", DynamicAnnouncement_page);
			App.game.guiMgr.RegisterEvent("DynamicAnnouncement_banner", DynamicAnnouncement_banner);
			App.game.guiMgr.RegisterEvent("DynamicAnnouncement_back", DynamicAnnouncement_back);
			App.game.guiMgr.RegisterEvent("DynamicAnnouncement_Close", DynamicAnnouncement_Close);
		}

		public override void UnRegisteEvents ()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("DynamicAnnouncement_Icon");
			App.game.guiMgr.UnRegisterEvent("DynamicAnnouncement_righttIcon");
			App.game.guiMgr.UnRegisterEvent("DynamicAnnouncement_leftIcon");
			App.game.guiMgr.UnRegisterEvent("DynamicAnnouncement_pageLeft");
			App.game.guiMgr.UnRegisterEvent("DynamicAnnouncement_pageRight");
			App.game.guiMgr.UnRegisterEvent("DynamicAnnouncement_page");
			App.game.guiMgr.UnRegisterEvent("DynamicAnnouncement_banner");
			App.game.guiMgr.UnRegisterEvent("DynamicAnnouncement_back");
			App.game.guiMgr.UnRegisterEvent("DynamicAnnouncement_Close");
		}

		#endregion

		//请求url
		string url = string.Empty;
		/// <summary>
		/// Pending request; non-null from Start until the Update that handles the reply.
		/// </summary>
		private WWW login;

		/// <summary>
		/// Set only when the reply cannot be read as JSON; nothing in this class resets it.
		/// </summary>
		public static bool announcementIsNull = false;// 判断请求出来公告为空
		public static List<announcementItem> announcements = new List<announcementItem>();
				
		public override void Update ()
		{
			base.Update ();
			// The request is polled each frame, and setting login to null after handling makes
			// sure the reply is processed once.
			if(login != null && login.isDone)
			{
				 
				JSONObject login_json = SeedJsonTool.ReaderJsonData(login.text);
				if(login_json == null)
				{
					// Unreadable replies still run Init, which then shows four empty slots and a
					// single page.
					announcementIsNull = true;
					announcements.Clear();
					Debuger.LogError ("announcement is null");
				}
				else
				{
					// The parsed object is turned back into text and parsed again inside
					// addAnnouncements.
					addAnnouncements (login_json.ToString ());
				}
				Init ();
				login = null;
			}
		}
		
		public override void Start ()
		{
			base.Start ();
			string myplatform = PlatformDefine.getPlatformID().ToString ();
			string osType = "2";
			url = SysDef.HTTP_ANNOUNCEMENT_URL + "?platform="+myplatform+"&osType="+osType;
			login = new WWW(url);
		}
		
		private void DynamicAnnouncement_Icon(string msg)
		{
			clickBanner (int.Parse (msg));
		}
		
		private void DynamicAnnouncement_righttIcon(string msg)
		{
			DynamicAnnouncement.Instance.nextTexture ();
		}

		private void DynamicAnnouncement_leftIcon(string msg)
		{
			DynamicAnnouncement.Instance.frontTexture ();
		}

		private void DynamicAnnouncement_pageLeft(string msg)
		{
			pageFront ();
		}

		private void DynamicAnnouncement_pageRight(string msg)
		{
			pageNext ();
		}

		private void DynamicAnnouncement_page(string msg)
		{
			pageNo (int.Parse (msg));
		}
		
		private void DynamicAnnouncement_banner(string msg)
		{
			clickBanner (int.Parse (msg));
		}
		private void DynamicAnnouncement_back(string msg)
		{
			DynamicAnnouncement.Instance.showMainAnnouncement (true);
			DynamicAnnouncement.Instance.resetUIPnalelController ();
		}
		
		private void DynamicAnnouncement_Close(string msg)
		{
			App.game.guiMgr.CloseFrame("DynamicAnnouncement");
			UnRegister();
		}
		
		public static void addAnnouncements(string data)
		{
			// Clearing first makes each call replace the list instead of appending to it.
			DynamicAnnouncementFrame.announcements.Clear ();
			JSONObject json = JSONObject.Parse(data);
			// Expects a queryList array; a reply without one leaves the list empty.
			JSONArray ary = json.GetArray ("queryList");
			if(ary != null && ary.Length >0)
			{
				foreach(JSONValue v in ary)
				{
					// Each element is parsed again from its text form; id, begin_time, ui_show and
					// type are read with GetNumberOrStr and cast.
					JSONObject jsonv = JSONObject.Parse(v.ToString());
					int id = (int)jsonv.GetNumberOrStr("id");
					string title = jsonv.GetString("title");
					long beginTime = (long)jsonv.GetNumberOrStr("begin_time");
					int showOnUI = (int)jsonv.GetNumberOrStr("ui_show");
					int ntype = (int)jsonv.GetNumberOrStr("type");
					string icon = jsonv.GetString("icon");
					string text = jsonv.GetString("text");
					text = text.Replace("$$$","\n");		//替换返回 "$$$"为回车
					announcementItem item = new announcementItem(id, ntype, icon, title, text, beginTime, showOnUI);
					DynamicAnnouncementFrame.announcements.Add(item);
				}				
			}
		}
		
		//初始化
		public void Init()
		{
			int count = DynamicAnnouncementFrame.announcements.Count;
			// Page count rounds up; e.g. 9 announcements give ceil(9/4) = 3 pages, and 0 give 0,
			// which is raised to 1 below.
			pageNum = (int)Mathf.CeilToInt(count*1.0f/4);
			if(pageNum<1)
			{
				pageNum =1;
			}
			// Always builds four banner slots; slots past the end of the list get id 0, empty text
			// and haveData false.
			for(int i = 0;i<DynamicAnnouncementFrame.maxBannerCountPerPage;++i)
			{
				int id = 0;
				string title = string.Empty;
				long beginTime = 0;
				string time = string.Empty;
				int ntype = 0;
				string text = string.Empty;
				bool haveData = false;
				if(i<count)
				{
					id = DynamicAnnouncementFrame.announcements[i].id;
					title = DynamicAnnouncementFrame.announcements[i].title;
					beginTime = DynamicAnnouncementFrame.announcements[i].beginTime;
					DateTime dt = CommonTools.getCurrentDate(beginTime);
					// The banner date is a localized text filled with the month and day of
					// beginTime.
					time = App.game.multiLangMgr.GetText(21000175,dt.Month.ToString(),dt.Day.ToString());
					ntype = DynamicAnnouncementFrame.announcements[i].type;
					text = DynamicAnnouncementFrame.announcements[i].text;
					haveData = true;
				}
				DynamicAnnouncement.Instance.createBanner(id,ntype,time,title,haveData);
			}
			DynamicAnnouncement.Instance.refreshBanner();
			initMainTexture();
			initButton(pageNum);
			updateButtonArrow();
			// Highlights page button 1, matching the starting value of currentPageNo.
			DynamicAnnouncement.Instance.clickButton(1);
		}
		
		/// <summary>
		/// Looks up by announcement id, not slot index; nothing is shown when no item has that id.
		/// </summary>
		public void clickBanner(int id)
		{
			announcementItem item = getAnnouncementItem(id);
			if(item != null)
			{
				int ntype = item.type;
				string icon = item.icon;
				long beginTime= item.beginTime;
				DateTime dt = CommonTools.getCurrentDate(beginTime);
				// Hour and minute are zero-padded while month and day are not; e.g. hour 9 and
				// minute 5 give '09:05', and month 3 stays '3'.
				string hour = dt.Hour.ToString();
				if(dt.Hour<10)
				{
					hour = "0"+hour;
				}
				string minute = dt.Minute.ToString();
				if(dt.Minute<10)
				{
					minute = "0"+minute;
				}
				string time = dt.Year+"/"+dt.Month+"/"+dt.Day+"    "+ hour +":"+ minute;
				string title = item.title;
				string text = item.text;
				bool showTexture = item.show>0?true:false;
				DynamicAnnouncement.Instance.showAnnouncementDetail(ntype,icon,time,title,text,showTexture);
			}
		}
		
		/// <summary>
		/// Linear search: the first item with a matching id wins, and null comes back when none
		/// matches.
		/// </summary>
		private announcementItem getAnnouncementItem(int id)
		{
			foreach(announcementItem item in DynamicAnnouncementFrame.announcements)
			{
				if(item.id == id)
				{
					return item;
				}
			}
			return null;
		}
		
		public void updateButtonArrow ()
		{
			// The left arrow is hidden on page 1 and the right arrow on the last page; e.g. with 3
			// pages, page 2 shows both.
			DynamicAnnouncement.Instance.setLeftArrowActive(currentPageNo<=1?false:true);
			DynamicAnnouncement.Instance.setRightArrowActive(currentPageNo>=pageNum?false:true);
		}
		
		public void pageNo(int no)
		{
			int count = DynamicAnnouncementFrame.announcements.Count;
			for(int i = 0;i<DynamicAnnouncementFrame.maxBannerCountPerPage;++i)
			{
				int id = 0;
				string title = string.Empty;
				long beginTime = 0;
				string time = string.Empty;
				int ntype = 0;
				string text = string.Empty;
				bool haveData = false;
				// Page no starts at item 4*(no-1); e.g. page 3 covers indexes 8 to 11, and indexes
				// at or past count become empty slots.
				if(i+DynamicAnnouncementFrame.maxBannerCountPerPage*(no-1) < count)
				{
					id = DynamicAnnouncementFrame.announcements[i+DynamicAnnouncementFrame.maxBannerCountPerPage*(no-1)].id;
					title = DynamicAnnouncementFrame.announcements[i+DynamicAnnouncementFrame.maxBannerCountPerPage*(no-1)].title;
					beginTime = DynamicAnnouncementFrame.announcements[i+DynamicAnnouncementFrame.maxBannerCountPerPage*(no-1)].beginTime;
					DateTime dt = CommonTools.getCurrentDate(beginTime);
					time = App.game.multiLangMgr.GetText(21000175,dt.Month.ToString(),dt.Day.ToString());
					ntype = DynamicAnnouncementFrame.announcements[i+DynamicAnnouncementFrame.maxBannerCountPerPage*(no-1)].type;
					text = DynamicAnnouncementFrame.announcements[i+DynamicAnnouncementFrame.maxBannerCountPerPage*(no-1)].text;
					haveData = true;
				}
				DynamicAnnouncement.Instance.resetBanner(i,id,ntype,time,title,haveData);
			}
			// currentPageNo is set after the slots are refilled and before the arrows and page
			// highlight are refreshed.
			currentPageNo = no;
			updateButtonArrow ();
			DynamicAnnouncement.Instance.clickButton(currentPageNo);
		}
		
		public void pageNext ()
		{
			int count = DynamicAnnouncementFrame.announcements.Count;
			for(int i = 0;i<DynamicAnnouncementFrame.maxBannerCountPerPage;++i)
			{
				int id = 0;
				string title = string.Empty;
				long beginTime = 0;
				string time = string.Empty;
				int ntype = 0;
				string text = string.Empty;
				bool haveData = false;
				// Fills from the page after the current one (offset 4*currentPageNo), then
				// increments; from page 1 this loads indexes 4 to 7.
				if(i+DynamicAnnouncementFrame.maxBannerCountPerPage*(currentPageNo) < count)
				{
					id = DynamicAnnouncementFrame.announcements[i+DynamicAnnouncementFrame.maxBannerCountPerPage*(currentPageNo)].id;
					title = DynamicAnnouncementFrame.announcements[i+DynamicAnnouncementFrame.maxBannerCountPerPage*(currentPageNo)].title;
					beginTime = DynamicAnnouncementFrame.announcements[i+DynamicAnnouncementFrame.maxBannerCountPerPage*(currentPageNo)].beginTime;
					DateTime dt = CommonTools.getCurrentDate(beginTime);
					time = App.game.multiLangMgr.GetText(21000175,dt.Month.ToString(),dt.Day.ToString());
					ntype = DynamicAnnouncementFrame.announcements[i+DynamicAnnouncementFrame.maxBannerCountPerPage*(currentPageNo)].type;
					text = DynamicAnnouncementFrame.announcements[i+DynamicAnnouncementFrame.maxBannerCountPerPage*(currentPageNo)].text;
					haveData = true;
				}
				DynamicAnnouncement.Instance.resetBanner(i,id,ntype,time,title,haveData);
			}
			currentPageNo++;
			updateButtonArrow ();
			DynamicAnnouncement.Instance.clickButton(currentPageNo);
		}
		
		public void pageFront ()
		{
			int count = DynamicAnnouncementFrame.announcements.Count;
			for(int i = 0;i<DynamicAnnouncementFrame.maxBannerCountPerPage;++i)
			{
				int id = 0;
				string title = string.Empty;
				long beginTime = 0;
				string time = string.Empty;
				int ntype = 0;
				string text = string.Empty;
				bool haveData = false;
				// Fills from the page before the current one (offset 4*(currentPageNo-2)), then
				// decrements; from page 3 this loads indexes 4 to 7.
				if(i+DynamicAnnouncementFrame.maxBannerCountPerPage*(currentPageNo-2) < count)
				{
					id = DynamicAnnouncementFrame.announcements[i+DynamicAnnouncementFrame.maxBannerCountPerPage*(currentPageNo-2)].id;
					title = DynamicAnnouncementFrame.announcements[i+DynamicAnnouncementFrame.maxBannerCountPerPage*(currentPageNo-2)].title;
					beginTime = DynamicAnnouncementFrame.announcements[i+DynamicAnnouncementFrame.maxBannerCountPerPage*(currentPageNo-2)].beginTime;
					DateTime dt = CommonTools.getCurrentDate(beginTime);
					time = App.game.multiLangMgr.GetText(21000175,dt.Month.ToString(),dt.Day.ToString());
					ntype = DynamicAnnouncementFrame.announcements[i+DynamicAnnouncementFrame.maxBannerCountPerPage*(currentPageNo-2)].type;
					text = DynamicAnnouncementFrame.announcements[i+DynamicAnnouncementFrame.maxBannerCountPerPage*(currentPageNo-2)].text;
					haveData = true;
				}
				DynamicAnnouncement.Instance.resetBanner(i,id,ntype,time,title,haveData);
			}
			currentPageNo--;
			updateButtonArrow ();
			DynamicAnnouncement.Instance.clickButton(currentPageNo);
		}
		
		/// <summary>
		/// Appends each item whose show is above 0 to the view's texture and id lists in the same
		/// order, keeping them aligned by position, then lets the view build its carousel.
		/// </summary>
		private void initMainTexture()
		{
			foreach (announcementItem item in DynamicAnnouncementFrame.announcements) 
			{
				if(item.show>0)
				{
					DynamicAnnouncement.Instance.mainTextures.Add(item.icon);
					DynamicAnnouncement.Instance.textureIds.Add(item.id);
				}
			}
			DynamicAnnouncement.Instance.initMainTexture();
		}
		
		/// <summary>
		/// Builds page numbers 1 to pageNum for the view's page buttons; e.g. 3 pages give [1, 2,
		/// 3].
		/// </summary>
		private void initButton(int pageNum)
		{
			List<int> idList = new List<int>();
			for(int i = 1;i <= pageNum;i++)
			{
				idList.Add(i);
			}
			DynamicAnnouncement.Instance.creatButtons(idList);
		}
	}
}
