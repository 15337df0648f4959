using System;
using System.Collections.Generic;
using Boomlagoon.JSON;
using UnityEngine;

namespace Seed
{
    internal class LoginAccountServerFlow : SeedFlow
    {
        class LoginState
        {
            public const int LOGIN = 1;
            public const int REGISTER = 2;
            public const int QUICKJOIN = 3;
            public const int ENTERGAME = 4;
            public const int GETPARTITION = 5;
            public const int BIND = 6;
            public const int PLATFORM = 7;
        }

        private const int GroupSize = 20;

		public const string UniqueStr = "11";

        private int autologintimes = 0;

        private WWW login;
        private int firstServerId;
        private string name = string.Empty;
        private string password = string.Empty;
        private string token = string.Empty;
        private string login_url = string.Empty;
        private int state = LoginState.LOGIN;
        private List<ServerInfo> historyList = new List<ServerInfo>();
        private List<ServerInfo> serverList = new List<ServerInfo>();
        private string register_name = string.Empty;
        private string register_password = string.Empty;
        private string login_name = string.Empty;
        private string login_password = string.Empty;
        private int mNextRefreshToken = 1;

        public LoginAccountServerFlow()
        {
            login = null;

            PlatformHelper.RegisterFunc(PLATFORM_CALLBACK_FUN.OBSIDIAN_LOGIN, ObsidianLoginCallBack);

            PlatformHelper.RegisterFunc(PLATFORM_CALLBACK_FUN.LOGIN, LoginCallBack);
            PlatformHelper.RegisterFunc(PLATFORM_CALLBACK_FUN.LOGINFAILED, LoginFailedCallBack);
            PlatformHelper.RegisterFunc(PLATFORM_CALLBACK_FUN.ANTIADDICTION, AntiAddictionCallBack);
            PlatformHelper.RegisterFunc(PLATFORM_CALLBACK_FUN.LOGOUT, LogoutCallBack);
            PlatformHelper.RegisterFunc(PLATFORM_CALLBACK_FUN.GAMEPAUSE, GamePauseCallBack);
            PlatformHelper.RegisterFunc(PLATFORM_CALLBACK_FUN.OBSIDIAN_QUICKJOINCALLBACK,Obsidian_QuickJoinCallBack);
        }

        #region override method

        public override void EnterFlow()
        {
            Debuger.Log("------------->EnterFlow : LoginAccountServerFlow");

            if (!PlayerPrefs.HasKey("AccountName"))
            {
                PlayerPrefs.SetString("AccountName", string.Empty);
            }
            if (!PlayerPrefs.HasKey("SetingOpenBgMusic"))
            {
                PlayerPrefs.SetInt("SetingOpenBgMusic", 1);
                App.game.localUserData.isOpenBgMusic = true;
            }
            else
            {
                App.game.localUserData.isOpenBgMusic = Convert.ToBoolean(PlayerPrefs.GetInt("SetingOpenBgMusic"));
            }

            if (!PlayerPrefs.HasKey("SetingOpenGameMusic"))
            {
                PlayerPrefs.SetInt("SetingOpenGameMusic", 1);
                App.game.localUserData.isOpenGameMusic = true;
            }
            else
            {
                App.game.localUserData.isOpenGameMusic = Convert.ToBoolean(PlayerPrefs.GetInt("SetingOpenGameMusic"));
            }

            if (!PlayerPrefs.HasKey("SetingHidePlayer"))
            {
                PlayerPrefs.SetInt("SetingHidePlayer", 0);
                App.game.localUserData.isHidePlayer = false;
            }
            else
            {
                App.game.localUserData.isHidePlayer = Convert.ToBoolean(PlayerPrefs.GetInt("SetingHidePlayer"));
            }

            login = null;
			state = LoginState.LOGIN;

            InitGUI();
            App.game.localUserData.SetingGameSound();
            App.game.localUserData.SetingPlayerShow();
            
            CreateLoginSound();

            if (PlatformDefine.IsSDK())
            {
                PlatformHelper.call("login");

                if ( !App.game.gameStartFlow.getRoleFlow.loginToGame )
                {
                    //if fast login do not close the UI
                    SceneMgr.CloseLoadingWithProgressBar();
                }
            }
            else
            {
                if (!PlayerPrefs.HasKey("save_username"))
                {
                    PlayerPrefs.SetString("save_username", string.Empty);
                }
                if (!PlayerPrefs.HasKey("save_password"))
                {
                    PlayerPrefs.SetString("save_password", string.Empty);
                }
				LoginAndRegisterDialog.isLogin = true;
                App.game.guiMgr.RegisterFrame<LoginAndRegisterDialogFrame>("LoginAndRegisterDialog");
                LoginAndRegisterDialog.Instance.SetCurrentAccount(string.Empty);
                App.game.guiMgr.ShowFrame("LoginAndRegisterDialog");
                EnterLoginCallBack();
            }
        }
       
        public void GamePauseCallBack(JSONObject obj)
        {
        }

		/// <summary>
		/// Parse the login parameter string.
		/// </summary>
		/// <param name="obj">Object.</param>
		private void parseLoginParam( JSONObject obj )
		{
			if( obj.ContainsKey("platform") )
			{
				PlatformDefine.platform = obj.GetString("platform");
			}
			if( obj.ContainsKey("platformid") )
			{
				PlatformDefine.platformid = (int) obj.GetNumber("platformid");
			}
			if (obj.ContainsKey("encrypt"))
			{
				PlatformDefine.encrypt = obj.GetString("encrypt");
			}
			if (obj.ContainsKey("extparams"))
			{
				PlatformDefine.extparams = obj.GetString("extparams");
			}	
			if (obj.ContainsKey("channel"))
			{
				PlatformDefine.channel = obj.GetString("channel");
			}

		}
        public void Obsidian_QuickJoinCallBack(JSONObject obj)
        {
            parseLoginParam(obj);
            if ( LoginPlatformSelectFrame.Instance != null )
            {
                LoginPlatformSelectFrame.Instance.Close();
            }
            PlatformDefine.isQuickJoinLogin = true;
            QuickJoinCallBack();
        }

        public void ObsidianLoginCallBack(JSONObject obj)
        {
            if (obj != null && obj.ContainsKey("channel"))
            {
                PlatformDefine.channel = obj.GetString("channel");
                if ("tencent".Equals(PlatformDefine.channel))
                {
                    TencentLoginCallBack(obj);
                }
                else if ("google".Equals(PlatformDefine.channel))
                {
                    GoogleLoginCallBack(obj);
                }
            }
            else
            {
                if ( LoginPlatformSelectFrame.Instance != null )
                {
                    LoginPlatformSelectFrame.Instance.Close();
                }
                PlatformDefine.isQuickJoinLogin =true;

                parseLoginParam(obj);

                LoginAndRegisterDialog.isLogin = true;
                App.game.guiMgr.RegisterFrame<LoginAndRegisterDialogFrame>("LoginAndRegisterDialog");
                LoginAndRegisterDialog.Instance.SetCurrentAccount(string.Empty);
                App.game.guiMgr.ShowFrame("LoginAndRegisterDialog");
                EnterLoginCallBack();
            }
        }

        public void TencentLoginCallBack(JSONObject obj)
        {
            App.game.guiMgr.RegisterFrame<LoginPlatformSelectFrame>("LoginPlatformSelect");
            App.game.guiMgr.ShowFrame("LoginPlatformSelect");
        }

        public void GoogleLoginCallBack(JSONObject obj)
        {
            App.game.guiMgr.RegisterFrame<LoginPlatformSelectFrame>("LoginPlatformSelect");
            App.game.guiMgr.ShowFrame("LoginPlatformSelect");
            LoginPlatformSelectFrame.Instance.DisplayLoginButton(PlatformDefine.hideguestlogin,PlatformDefine.hidemainlogin);
		}

        public void LogoutCallBack(JSONObject obj)
        {
			PlatformStatistics.Logout();
            Debuger.Log("LogoutCallBack");
            PlayerPrefs.SetInt("HasLogin", 0);
            if (obj != null && obj.ContainsKey("autologin") && obj.GetBoolean("autologin"))
            {
                CommonTools.ReconnectToGame();
            }
            else
            {
                CommonTools.BackToGameLogin();
            }
            PlatformHelper.call("closeToolBar");
        }
       
		public void LoginCallBack(JSONObject obj)
		{
            PlayerPrefs.SetInt("HasLogin", 1);
			string token = obj.GetString("sessionid");
            
			parseLoginParam(obj);

            if (LoginPlatformSelectFrame.Instance != null)
            {
                LoginPlatformSelectFrame.Instance.Close();
            }

			string url = PlatformDefine.HTTP_PLATFORM_LOGIN_URL 
				+ "type=" + PlatformDefine.platform 
				+ "&duid=" + SystemInfo.deviceUniqueIdentifier + UniqueStr
				+ "&token=" + token 
				+ "&device_info=" + SysUtil.Escape(SystemInfo.deviceModel)
				+ "&os_type=" + PlatformDefine.getOsTypeID().ToString () + "&os=" + PlatformDefine.getOsTypeName () + "&version=" + PlatformDefine.getAppVersion ();

			Debuger.Log(url);

			// 设置所有的账号参数
			login_url = url;

            if (PlatformDefine.getPlatformID() != 12)
            {
                autologintimes = 0;
            }

			login = new WWW(url);
			state = LoginState.PLATFORM;


			//开始读进度条
			App.game.dataBaseMgr.LoadPartData();
		}

        public void LoginFailedCallBack(JSONObject obj)
        {
            if (JapanLoginDialogFrame.Instance == null)
            {
                App.game.guiMgr.RegisterFrame<JapanLoginDialogFrame>("JapanLoginDialog");
                App.game.guiMgr.ShowFrame("JapanLoginDialog");
                JapanLoginDialogFrame.Instance.startCallBack = SDKLogin;
            }
        }

		public void CreateLoginSound()
		{
			if (App.game.localUserData.isOpenBgMusic)
			{
				string soundpath = SysDef.GetConfig("createcharactersound");
				GameObject obj = App.game.resMgr.Instantiate(soundpath) as GameObject;
				obj.GetComponent<AudioSource>().enabled =false;
				AudioClip clip = obj.GetComponent<AudioSource>().clip as AudioClip;
				AudioSource source = GameObject.Find("main").GetComponent<AudioSource>() as AudioSource;
				source.clip = clip;	
				source.loop = true;
				source.volume =1.0f;
				if (source.enabled)
				{
					source.enabled = false;
					source.enabled = true;
				}
			}
		}
		
        private string GetHttpRegisterServerUrl(int type, string name = "", string password = "")
        {
            string url = string.Empty;
            if (type == 1) { url = SysDef.HTTP_LOGIN_SERVER_URL; }
            else if (type == 2) { url = SysDef.HTTP_ENTERGAME_SERVER_URL; }
            else if (type == 3) { url = SysDef.HTTP_REGISTER_SERVER_URL; }
			else if (type == 4) { url = SysDef.HTTP_ANNOUNCEMENT_URL; }

            bool isLogin = true;
            if (name.CompareTo(string.Empty) == 0 || password.CompareTo(string.Empty) == 0) { isLogin = false; }
            if (isLogin) {
				url = url + "username=" + name + "&password=" + password
                              + "&duid=" + SystemInfo.deviceUniqueIdentifier + UniqueStr
                              + "&device_info=" + SysUtil.Escape(SystemInfo.deviceModel) + "&platform=" + PlatformDefine.getPlatformID().ToString ()
							  + "&os_type=" + PlatformDefine.getOsTypeID().ToString () + "&os=" + PlatformDefine.getOsTypeName () + "&version=" + PlatformDefine.getAppVersion ();
			} else {
				url = url 
							  + "duid=" + SystemInfo.deviceUniqueIdentifier + UniqueStr
							  + "&device_info=" + SysUtil.Escape(SystemInfo.deviceModel) + "&platform=" + PlatformDefine.getPlatformID().ToString ()
							  + "&os_type=" + PlatformDefine.getOsTypeID().ToString () + "&os=" + PlatformDefine.getOsTypeName () + "&version=" + PlatformDefine.getAppVersion ();
			}
            return url;
        }

        #endregion

        #region GUI

        public void InitGUI()
        {
			App.game.guiMgr.RegisterFrame<LoginMainFrame>("LoginMainUI");
			LoginMainFrame frame = (LoginMainFrame)App.game.guiMgr.getFrame("LoginMainUI");
            frame.enterGameCallBack = null;

            frame.setAllServerCallBack = SetAllServerCallBack;
      
			App.game.guiMgr.ShowFrame("LoginMainUI");
        }

        #endregion

		#region call back
		public void onLoginCallBack(string userName, string userPassWord)
		{

			Debuger.Log("onLoginCallBack "  + userName);

			if (userName == string.Empty || userName == null)
			{
                string tip = App.game.multiLangMgr.GetText(10000004);
                NetMsgHandlerFact.ErrorMsgHandlers(tip);
				return;
			}

			if (userPassWord == string.Empty || userPassWord == null)
			{
                string tip = App.game.multiLangMgr.GetText(10000005);
                NetMsgHandlerFact.ErrorMsgHandlers(tip);
				return;
			}

			string url = GetHttpRegisterServerUrl(1, userName, userPassWord);

			login = new WWW(url);
			state = LoginState.LOGIN;

            login_name = userName;
            login_password = userPassWord;

			//登录的帐号很关键，临时保存
			name = userName;

			ConnectingFrame.StartConnect(string.Empty);

		}
        public void SDKLogin()
        {

			LoginMainFrame frame = (LoginMainFrame)App.game.guiMgr.getFrame("LoginMainUI");
			frame.enterGameCallBack = null;

			JSONObject param = new JSONObject ();
            param.Add("refreshtoken",new JSONValue(mNextRefreshToken));
			PlatformHelper.call("login",param);

            mNextRefreshToken = 0;
        }
        public void ConnectServer()
        {
            Debuger.Log("===== ip : " + PlayerPrefs.GetString("obsidian_ip"));
            SysDef.GAME_SERVER_IP = PlayerPrefs.GetString("obsidian_ip");
            SysDef.GAME_SERVER_PORT = Int32.Parse(PlayerPrefs.GetString("obsidian_port"));

            App.game.netMgr.ConnectServer(SysDef.GAME_SERVER_IP, SysDef.GAME_SERVER_PORT);

			App.game.gameStartFlow.hasLogin = true;
		}

        public void SetAllServerCallBack()
        {
            ServerUIFrame.Register(true);
            ServerUIFrame.Instance.clickTabCallBack = ClickTabCallBack;
            ServerUIFrame.Instance.enterGameCallBack = ServerEnterGameCallBack;

            if (historyList.Count > 0)
            {
                for (int i = 0, imax = historyList.Count; i < imax; i++)
                {
                    ServerUI.Instance.AddCommonlyServer(historyList[i].name, CommonTools.GetServerMaintainTexture(historyList[i].maintain),CommonTools.GetServerStatusName(historyList[i].status), historyList[i].id.ToString(), i == 0);
                }
            }

            if (serverList.Count > 0)
            {
                List<int> recommendServerIndexList = new List<int>();
                // status == 1 为流畅
                List<int> list2 = new List<int>();

                for (int i = 0, imax = serverList.Count; i < imax; i++)
                {
                    //id == 0  推荐服务器
                    if (serverList[i].id == 0)
                    {
                        recommendServerIndexList.Add(i);
                    }
                    //服务器人数多
                    else if (serverList[i].status == 3 && recommendServerIndexList.Count < 2)
                    {
                        recommendServerIndexList.Add(i);
                    }
                    else if (serverList[i].status == 1)
                    {
                        list2.Add(i);
                    }
                }
                recommendServerIndexList.AddRange(list2);

                for (int i = 0, imax = recommendServerIndexList.Count; i < imax; i++)
                {
                    ServerUI.Instance.AddRecommendServer(serverList[recommendServerIndexList[i]].name,
                        CommonTools.GetServerMaintainTexture(serverList[recommendServerIndexList[i]].maintain),
						CommonTools.GetServerStatusName(serverList[recommendServerIndexList[i]].status),
                        serverList[recommendServerIndexList[i]].id.ToString(), i == 0 && historyList.Count == 0);
                }

                for (int i = serverList[0].group; i > 0; i--)
                {
                    string text = App.game.multiLangMgr.GetText(700319,((i - 1) * GroupSize + 1).ToString(),(i * GroupSize).ToString());
					ServerUI.Instance.AddTag(text,i.ToString(),false);
                }
            }

            ServerUI.Instance.SelectTag(0);
            ServerUI.Instance.InitSelectItem(true, historyList.Count == 0);
        }
	
        public void EnterLoginCallBack()
        {
            if (PlatformDefine.IsSDK() )
            {
                JapanLoginDialogFrame frame = (JapanLoginDialogFrame)App.game.guiMgr.getFrame("JapanLoginDialog");
                Debuger.Log("EnterLoginCallBack");
                frame.startCallBack = SDKLogin;
            }
            else
            {
                LoginAndRegisterDialogFrame frame = (LoginAndRegisterDialogFrame)App.game.guiMgr.getFrame("LoginAndRegisterDialog");
                Debuger.Log("EnterLoginCallBack");
                frame.loginCallBack = onLoginCallBack;
                frame.registerCallBack = RegisterCallBack;
                frame.quickJoinCallBack = QuickJoinCallBack;
                frame.outCallBack = Application.Quit;

                if (App.game.gameStartFlow.getRoleFlow.loginToGame)
                {
                    //fire www to login
                    QuickJoinCallBack();
                }
            }

        }
        public void EnterRegisterCallBack()
        {
            LoginAndRegisterDialogFrame frame = (LoginAndRegisterDialogFrame)App.game.guiMgr.getFrame("LoginAndRegisterDialog");
            frame.registerCallBack = RegisterCallBack;
            frame.loginCallBack = onLoginCallBack;
            frame.quickJoinCallBack = QuickJoinCallBack;
        }
        public void EnterGameCallBack()
		{
			for(int i=0;i<serverList.Count;i++)
			{
				if(serverList[i].id==firstServerId)
				{
					if(string.IsNullOrEmpty(serverList[i].content))
					{
						if(serverList[i].maintain!=1&&serverList[i].maintain!=5)
						{
							string ip=serverList[i].ip.Split(':')[0];
							string port=serverList[i].ip.Split(':')[1];
							PlayerPrefs.SetString("obsidian_ip", ip);
							PlayerPrefs.SetString("obsidian_port", port);
                            PlayerPrefs.SetString("obsidian_server_name", serverList[i].name);
                            PlayerPrefs.SetInt("obsidian_server_id", serverList[i].id);
							state = LoginState.ENTERGAME;
                            PrintPointLogic.Instance.PrintPoint(PrintPointOp.ConnectServer);
						}
					}
					else
					{
                        CommonDialogFrame.ShowMessage(serverList[i].content, string.Empty, null);
					}
					break;
				}
			}
		}

        public void RegisterCallBack(string name, string password1, string password2)
        {
            if (name == string.Empty)
            {
                string tip = App.game.multiLangMgr.GetText(10000004);
                NetMsgHandlerFact.ErrorMsgHandlers(tip);

                return;
            }

            if (password1 == string.Empty)
            {
                string tip = App.game.multiLangMgr.GetText(10000005);
                NetMsgHandlerFact.ErrorMsgHandlers(tip);
                return;
            }

            if (password2 == string.Empty)
            {
                string tip = App.game.multiLangMgr.GetText(10000006);
                NetMsgHandlerFact.ErrorMsgHandlers(tip);
                return;
            }

            if (password1 == password2)
            {
                string url = GetHttpRegisterServerUrl(3, name, password1);

                login = new WWW(url);
                state = LoginState.REGISTER;

                this.name = name;
                register_name = name;
                register_password = password1;

            }
            else
            {
                string tip = App.game.multiLangMgr.GetText(10000007);
                NetMsgHandlerFact.ErrorMsgHandlers(tip);

                return;
            }

			ConnectingFrame.StartConnect(string.Empty);
        }
        public void QuickJoinCallBack()
        {
            string url = GetHttpRegisterServerUrl(2);
            
            // 简单做debug
#if UNITY_EDITOR || DEVELOPMENT_BUILD
            if (LoginAndRegisterDialog.Instance != null 
                && LoginAndRegisterDialog.Instance.Login_Password.value == "obsidian")
            {
                int userCode = 0;
                if (Int32.TryParse(LoginAndRegisterDialog.Instance.Login_Name.value, out userCode))
                {
                    string tmpUserCode = LoginAndRegisterDialog.Instance.Login_Name.value;
                    url = SysDef.HTTP_DEBUG_SERVER_URL + tmpUserCode +
                        "&version=1.9.1";
                }
            }
#endif
            login = new WWW(url);
            Debuger.Log("QuickJoinCallBack : "+url);
            state = LoginState.QUICKJOIN;

			ConnectingFrame.StartConnect(string.Empty);
        }
		public void FetchServerList(string token)
		{
			string url = SysDef.HTTP_GETPARTITIONLISTBYTOKEN_URL + "token=" + token+"&platform=noPlatform";
			login = new WWW(url);
			state = LoginState.GETPARTITION;
            if (!App.game.gameStartFlow.getRoleFlow.loginToGame)
            {
                DynamicAnnouncementFrame.Register();
            }
		}

        public void ClickTabCallBack(string tap)
        {
            if (ServerUI.Instance != null)
            {
                Debuger.LogError(tap);
                ServerUI.Instance.ClearOrdinaryServer();
                bool isFrist = true;
                
                for (int i = 0, imax = serverList.Count; i < imax; i++)
                {
                    if (serverList[i].group == Int32.Parse(tap))
                    {
						ServerUI.Instance.AddOrdinaryServer(serverList[i].name,
							CommonTools.GetServerMaintainTexture(serverList[i].maintain),CommonTools.GetServerStatusName(serverList[i].status), 
							serverList[i].id.ToString(), isFrist);
                        isFrist = false;
                    }
                }

                ServerUI.Instance.InitSelectItem(tap == "0", historyList.Count == 0);
            }
        }

        public void ServerEnterGameCallBack(string serverId)
        {
            int sId = Int32.Parse(serverId);
            for (int i = 0, imax = serverList.Count; i < imax; i++)
            {
                if (serverList[i].id == sId)
                {
                    if (!string.IsNullOrEmpty(serverList[i].content))
                    {
                        CommonDialogFrame.ShowMessage(serverList[i].content, string.Empty, null);
                    }
                    else
                    {
						if(serverList[i].maintain!=1&&serverList[i].maintain!=5)
                        {
                            string ip = serverList[i].ip.Split(':')[0];
                            string port = serverList[i].ip.Split(':')[1];
                            PlayerPrefs.SetString("obsidian_ip", ip);
                            PlayerPrefs.SetString("obsidian_port", port);
                            PlayerPrefs.SetString("obsidian_server_name", serverList[i].name);
                            PlayerPrefs.SetInt("obsidian_server_id", serverList[i].id);
                            state = LoginState.ENTERGAME;
                            PrintPointLogic.Instance.PrintPoint(PrintPointOp.ConnectServer);
                        }
                    }
                    break;
                }
            }
        }

		#endregion

		public override bool WaitFlow()
		{
			#region I用户登陆
			if (state == LoginState.LOGIN)
			{
				if (login == null ||!login.isDone)
				{
					return false;
				}

				if (!string.IsNullOrEmpty(login.error))
				{
					Debuger.LogError("www error : " + login.error);
					CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(700368),string.Empty,null);
                    ConnectingFrame.EndConnect();
					login = null;
					return false;
				}

				JSONObject obj = SeedJsonTool.ReaderJsonData(login.text);
				if (obj == null)
				{
					login = null;
					return false;
				}
									
				SysDef.Account_Id = (int)obj.GetNumber("id");
				SysDef.Account_Token = obj.GetString("token");

                
                App.game.guiMgr.UnRegisterFrame("LoginAndRegisterDialog");
                

				PlayerPrefs.SetInt("FirstLogin",1);

				PlayerPrefs.SetString("AccountName",name);
                PlayerPrefs.SetString("save_username", login_name);
                PlayerPrefs.SetString("save_password", login_password);


				login = null;

				//登陆成功开始获取服务器列表
				FetchServerList(SysDef.Account_Token);
			}
			#endregion

			#region III用户注册
			else if (state == LoginState.REGISTER)
			{
				if (login == null ||!login.isDone)
				{
					return false;
				}
				if (!string.IsNullOrEmpty(login.error))
				{
					Debuger.LogError("www error : " + login.error);
					CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(700368),string.Empty,null);
                    ConnectingFrame.EndConnect();
					login = null;
					return false;
				}
				JSONObject obj = SeedJsonTool.ReaderJsonData(login.text);
				if (obj == null)
				{
					login = null;
					return false;
				}

                onLoginCallBack(register_name, register_password);
			}
			#endregion

            #region II 快速进入
            else if (state == LoginState.QUICKJOIN)
            {
                if (login == null || !login.isDone)
                {
                    return false;
                }

                if (!string.IsNullOrEmpty(login.error))
                {
                    Debuger.LogError("www error : " + login.error);
                    CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(700368), string.Empty, null);
                    ConnectingFrame.EndConnect();
                    login = null;
                    return false;
                }

                Debuger.Log("login.text : "+ login.text);
                JSONObject obj = SeedJsonTool.ReaderJsonData(login.text);
                if (obj == null)
                {
                    login = null;
                    return false;
                }
                
                SysDef.Account_Id = (int)obj.GetNumber("id");
                SysDef.Account_Token = obj.GetString("token");

                
                App.game.guiMgr.UnRegisterFrame("LoginAndRegisterDialog");
                

                PlayerPrefs.SetInt("FirstLogin", 1);
                PlayerPrefs.SetString("AccountName", name);

                login = null;

                //登陆成功开始获取服务器列表
                FetchServerList(SysDef.Account_Token);
            }
            #endregion
            
            #region IV登陆进入服务器

            else if (state == LoginState.ENTERGAME)
            {
				App.game.guiMgr.UnRegisterFrame("LoginMainUI");
				App.game.guiMgr.UnRegisterFrame("ServerUI");

				PlatformHelper.RegisterFunc(PLATFORM_CALLBACK_FUN.DEVICETOKEN, RemoteNotificationDeviceTokenCallBack);

				PlatformHelper.call("devicetoken");

				App.game.sceneMgr.OpenLoading();

                ConnectServer();

                return true;
            }

            #endregion
		
			#region V获取服务器列表
			  else if(state == LoginState.GETPARTITION)
            {
                if (login == null || !login.isDone)
                {
                    return false;
                }

                if (!string.IsNullOrEmpty(login.error))
                {
                    Debuger.LogError("www error : " + login.error);
                    CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(700368), string.Empty, null);
                    ConnectingFrame.EndConnect();
                    login = null;
                    return false;
                }

                Debuger.Log("receive server list : " + login.text);

				JSONArray CommonlyServerArray = null;
				CommonlyServerArray = (JSONArray)SeedJsonTool.ReadJsonList(login.text,"history");
				if (CommonlyServerArray != null)
				{
					historyList.Clear();

					for(int i=0;i<CommonlyServerArray.Length;i++)
					{
						JSONObject child=CommonlyServerArray[i].Obj;
						ServerInfo serverInfo = new ServerInfo();
						serverInfo.id=(int)(child.GetNumber("id"));
						serverInfo.ip=(child.GetString("ip"));
						serverInfo.name=(child.GetString("name"));
						serverInfo.status=(int)(child.GetNumber("status"));
						serverInfo.maintain=(int)(child.GetNumber("maintain"));
						serverInfo.content=(child.GetString("content"));

						historyList.Add(serverInfo);
					}
				}

				JSONArray AllServerArray = null;
                AllServerArray = (JSONArray)SeedJsonTool.ReadJsonList(login.text, "all");
				if (AllServerArray == null)
				{
					login = null;
				}
				else
				{
					//读取数据服务器
					serverList.Clear();

					for(int i=0;i<AllServerArray.Length;i++)
					{
						JSONObject child=AllServerArray[i].Obj;
						ServerInfo serverInfo = new ServerInfo();
						serverInfo.id=(int)(child.GetNumber("id"));
						serverInfo.ip=(child.GetString("ip"));
						serverInfo.name=(child.GetString("name"));
						serverInfo.status=(int)(child.GetNumber("status"));
						serverInfo.maintain=(int)(child.GetNumber("maintain"));
						serverInfo.content=(child.GetString("content"));

						if (serverInfo.id % GroupSize == 0)
						{
							serverInfo.group = serverInfo.id / GroupSize;
						}
						else
						{
							serverInfo.group = serverInfo.id / GroupSize + 1;
						}

						serverList.Add(serverInfo);
					}
				}


                //设置显示服务器列表

				if(LoginMainUI.Instance!=null)
				{
					LoginMainFrame frame = (LoginMainFrame)App.game.guiMgr.getFrame("LoginMainUI");
					frame.enterGameCallBack = new LoginMainFrame.EnterGameCallBack(EnterGameCallBack);

					LoginMainUI.Instance.serverNameLab.transform.parent.parent.gameObject.SetActive(true);
					LoginMainUI.Instance.startTra.gameObject.SetActive(true);
					if(historyList.Count>0)
					{
						LoginMainUI.Instance.SetServerUI(CommonTools.GetServerMaintainTexture(historyList[0].maintain),
							historyList[0].name, 
							CommonTools.GetServerStatusName(historyList[0].status));
						firstServerId=historyList[0].id;
					}
					else if(serverList.Count>0)
					{
						List<int> listServerId = new List<int>();
						List<int> normalListId= new List<int>();
						List<int> busyListId= new List<int>();
						List<int> maintainListId= new List<int>();

						for(int i=0;i<serverList.Count;i++)
						{
							if (serverList[i].maintain == 1 || serverList[i].maintain == 5) //维护中
							{
								maintainListId.Add(i);
							}
							else if(serverList[i].status==3)//火爆中
							{
								listServerId.Add(i);
							}
							else if(serverList[i].status==1)//正常
							{
								normalListId.Add(i);
							}
							else//繁忙
							{
								busyListId.Add(i);
							}
						}

						//一列表体
						listServerId.AddRange(normalListId);
						listServerId.AddRange(busyListId);
						listServerId.AddRange(maintainListId);


						LoginMainUI.Instance.SetServerUI(CommonTools.GetServerMaintainTexture(serverList[listServerId[0]].maintain),
							serverList[listServerId[0]].name, 
							CommonTools.GetServerStatusName(serverList[listServerId[0]].status));

						firstServerId=serverList[listServerId[0]].id;
					}
				}

                login = null;
                ConnectingFrame.EndConnect();

                //quick login  and get server list from server will into the game directly	
                if ( App.game.gameStartFlow.getRoleFlow.loginToGame )
                {
                    EnterGameCallBack();
                }

                PrintPointLogic.Instance.PrintPoint(PrintPointOp.GetServerList);
                PrintPointLogic.Instance.PrintPoint(PrintPointOp.LoginComplete);
            }
			#endregion 
			
			#region VII SDK LOGIN
			else if (state == LoginState.PLATFORM)
			{
				if (login == null ||!login.isDone)
				{
					return false;
				}

				if (!string.IsNullOrEmpty(login.error))
				{
					Debuger.Log("login.error" + login.error);
					PlatformDefine.SendErrorMsg (GAMEERROR.REQUEST_TOKEN_ERROR);
					login = null;

					LoginFailedCallBack(null);
					
					return false;
				}
				
				Debuger.Log (login.text);
				
				JSONObject obj = SeedJsonTool.ReaderJsonData(login.text);
				if (obj == null)
				{
					login = null;
					
					LoginFailedCallBack(null);

					return false;
				}
				
				int iResult = (int)obj.GetNumber("error");
				
				// 平台登录状态
				int iPlatformStatus = (int)obj.GetNumber("platform_status");
				if ( iPlatformStatus == 0 )
				{
					SysDef.Account_Id = (int)obj.GetNumber("id");
					SysDef.Account_Token = obj.GetString("token");
					if (obj.ContainsKey("user_id"))
					{
						SysDef.SDKUID = obj.GetString("user_id");
					}

					JSONObject jsonobj = new JSONObject();
					jsonobj.Add ("obsidianid", new JSONValue(SysDef.Account_Id));
					jsonobj.Add ("sdkuid", new JSONValue(SysDef.SDKUID));	
					PlatformHelper.call ("antiaddiction", jsonobj);

					PlayerPrefs.SetInt("FirstLogin",1);
					login = null;
					FetchServerList(SysDef.Account_Token);
					
					Debuger.Log("result  LoginState.PLATFORM : " + iResult + " , " + iPlatformStatus + " , " + SysDef.Account_Id);
					
					if (JapanLoginDialogFrame.Instance != null)
                    {
						App.game.guiMgr.UnRegisterFrame("JapanLoginDialog");
                        App.game.guiMgr.CloseFrame("JapanLoginDialog");
                    }
				}
				else
				{
					// iPlatformStatus 是否 平台登录失败 
					if (iPlatformStatus == 1 && !string.IsNullOrEmpty(login_url))
					{
						// 重试登录
						if (autologintimes++ < 5)
						{
							login = new WWW(login_url);
							state = LoginState.PLATFORM;	
							return false;
						}
					}
					login = null;
					state = LoginState.LOGIN;
					LoginFailedCallBack(null);

                    if (PlatformDefine.getPlatformID() == 12)
                    {
                        if (autologintimes++ < 5 )
                        {
                            Debuger.Log("result  youyou login failed then refresh token  autologintimes =  " + autologintimes.ToString());
                            SDKLogin();
                            return false;
                        }
                    }

                    ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700542));
					// 需要刷新游戏没有缓存的refreshtoken但是请求过程失败 需要直接刷新 不要在能生成缓存的refreshtoken
					mNextRefreshToken=1;
				}

					
			}
			#endregion
            return false;
        }

		public void AntiAddictionCallBack( JSONObject obj )
		{
			if ( obj == null )
			{
				return;
			}

			Debuger.Log ("AntiAddictionCallBack=" + obj.ToString ());
		}
	
		public void RemoteNotificationDeviceTokenCallBack(JSONObject obj)
		{
			if (obj.ContainsKey ("token")) {
				PlatformDefine.deviceToken=obj.GetString("token");
				Debuger.Log("PlatformDefine.deviceToken ="+PlatformDefine.deviceToken );
			}
		}
	}

}
