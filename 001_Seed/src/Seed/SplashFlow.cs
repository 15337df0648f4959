/*
 * Runs the splash start-up as a state machine that WaitFlow steps once per call. It restores
 * missing config files, reads the app version, gets device info from the native helper, then
 * either connects straight to a server or fetches the upgrade config from a list of CDNs. It then
 * refreshes the language file, may ask for an app upgrade, and finally starts the asset manager.
 * SetStatus is the only way to change state: it runs the old phase's End hook, stores the new
 * phase, then runs the new phase's Start hook. The www field carries the single pending download
 * from a Start hook to its polling method, and most results land in PlatformDefine statics.
 */
using System;
using UnityEngine;
using System.IO;
using Boomlagoon.JSON;
using System.Text;
using System.Collections.Generic;

namespace Seed
{
    /// <summary>
    /// Idle has no polling work, so the flow stays in it until something calls SetStatus again.
    /// </summary>
    enum SplashStatus
    {
        Idle,
        RequestAppVersion,//请求codeversion.txt
        RequestPlatFormInfo,//获取设备信息
        NetTypeConfirm,
        CopyNecessaryFiles,//复制必要资源
        RequestCdnUrl,
        RequestUpgradeConfig,//请求app升级文件
        InitSplashLang,//更新语言
        WaitConfirmUpgradeApp,//询问 升级app ，或者 强制升级弹窗
        UpgradeApp,//升级app
        InitAssetManager,//资源更新
		RepareRequestCdnUrl,
        End
    }

    class SplashFlow : SeedFlow    
    {
        /// <summary>
        /// Each Start hook sets this request, and its polling method sets it back to null once the
        /// result has been used, so a null here means nothing is pending.
        /// </summary>
        WWW www = null;
        SplashStatus m_CurrentStatus = SplashStatus.Idle;
        /// <summary>
        /// One missing config file: its name and the download that reads it from streaming assets.
        /// fileinfo is always left null here.
        /// </summary>
        private class ResLoadEntity
        {
            public CFileInfo fileinfo;
            public string resName;
            public WWW loader;
        }
        /// <summary>
        /// LoseNecessaryFiles fills this list, and CopyNecessaryFilesing drains it one finished
        /// file per poll.
        /// </summary>
        List<ResLoadEntity> NecessaryFiles = new List<ResLoadEntity>();
        /// <summary>
        /// Tick count when the retry wait began. It is zero while no wait is running.
        /// </summary>
        long StartTime = 0;
        /// <summary>
        /// The CDN line in use is mCurrentCdnUrlIndex divided by this value, so with 1 every
        /// attempt moves on to the next line.
        /// </summary>
        int mConnectTimesPerCdn = 1;
        /// <summary>
        /// Measured in DateTime ticks of 100 nanoseconds, so 5000000 is half a second.
        /// </summary>
        int mRepeatConnectAfterTime = 5000000;
        string[] mCdnUrlArray;
        int mCurrentCdnUrlIndex = 0;

        public SplashFlow()
        {


        }

        //------------------------------------系统信息回调函数------------------------------------
        public void SystemInfoCallBack(JSONObject obj)
        {
            if (obj.ContainsKey("diskspace"))
            {
                PlatformDefine.diskspace = (long)obj.GetNumber("diskspace");
            }
            if (obj.ContainsKey("platform"))
            {
                PlatformDefine.platform = obj.GetString("platform");
            }
            if (obj.ContainsKey("platformid"))
            {
                PlatformDefine.platformid = (int)obj.GetNumber("platformid");
            }
            if (obj.ContainsKey("ostype"))
            {
                PlatformDefine.ostype = obj.GetString("ostype");
            }
            if (obj.ContainsKey("osversion"))
            {
                PlatformDefine.osversion = obj.GetString("osversion");
            }
			//isjailbreak
            if (obj.ContainsKey("isjailbreak"))
            {
                PlatformDefine.isjailbreak = obj.GetBoolean("isjailbreak");
            }
			//nettype
            if (obj.ContainsKey("nettype"))
            {
                PlatformDefine.nettype = obj.GetString("nettype");
            }
			//bundleidentifier
			if (obj.ContainsKey ("bundleidentifier")) {
				PlatformDefine.bundleidentifier = obj.GetString("bundleidentifier");
			}
			//isNeedRequestPayInfoFromChannel
			if (obj.ContainsKey ("isNeedRequestPayInfoFromChannel")) {
				PlatformDefine.isNeedRequestPayInfoFromChannel =  obj.GetBoolean("isNeedRequestPayInfoFromChannel");
			}

			if (obj.ContainsKey ("isAppStore")) {
				PlatformDefine.isAppStore = 	obj.GetBoolean("isAppStore");
			}
			if (obj.ContainsKey ("isGooglePlay")) {
				PlatformDefine.isGooglePlay = 	obj.GetBoolean("isGooglePlay");
			}

			if (obj.ContainsKey ("isWriteLog")) {
				PlatformDefine.isWriteLog = 	obj.GetBoolean("isWriteLog");

			}


            PlatformDefine.getsdkinfosuccess = true;

        }

        //------------------------------------进入流程------------------------------------
		public override void EnterFlow()
		{
			Debuger.Log("------------->EnterFlow : SplashFlow"+PlatformDefine.PersistentDataPath());
			// Clears the shared state so the flow starts clean each time it is entered.
			www = null;
			NecessaryFiles.Clear();
			m_CurrentStatus = SplashStatus.Idle;
			PlatformDefine.getsdkinfosuccess = false;


			// Create UnDestroyed Objects
			if (!GameObject.Find("platform"))
			{
				Debuger.Log("Create EmptyGameObject PlatformHelper");
				GameObject go = new GameObject();
				go.name = "platform";
				go.AddComponent("PlatformHelper");
				GameObject.DontDestroyOnLoad(go);
				Main.UnDestoryedObjects.Add(go);
			}
			PlatformHelper.RegisterFunc (PLATFORM_CALLBACK_FUN.ALTERVIEW,PlatformDefine.AlterViewCallback);

			Debuger.Log(PlatformDefine.PersistentDataPath());
			SceneMgr.ShowLoadingWithProgressBar ();
			SceneMgr.SetLoadingWithProgressBarValue (0.01f);

            //检测是否丢失必要文件
            if (LoseNecessaryFiles())
            {
                SetStatus(SplashStatus.CopyNecessaryFiles);
            }
            else
            {
                SetStatus(SplashStatus.RequestAppVersion);
            }
		}

		/// <summary>
		/// Each call runs one polling step for the current phase. Only the End phase can return
		/// true.
		/// </summary>
		public override bool WaitFlow()
		{
			switch(m_CurrentStatus)
			{
			case SplashStatus.RequestAppVersion:
				RequestAppVersioning ();
				break;
            case SplashStatus.RequestPlatFormInfo:
                RequestPlatFormInfoing();
                break;
            case SplashStatus.NetTypeConfirm:
                NetTypeConfirming();
                break;
            case SplashStatus.CopyNecessaryFiles:
                CopyNecessaryFilesing();
                break;
            case SplashStatus.RequestCdnUrl:
                RequestCdnUrling();
                break;
            case SplashStatus.RequestUpgradeConfig:
                RequestUpgradeConfiging();
                break;
            case SplashStatus.InitSplashLang:
                InitSplashLanging();
                break;
            case SplashStatus.WaitConfirmUpgradeApp:
                WaitConfirmUpgradeApping();
                break;
            case SplashStatus.UpgradeApp:
                UpgradeApping();
                break;
            case SplashStatus.InitAssetManager:
                InitAssetManagering();
                break;
			case SplashStatus.RepareRequestCdnUrl:
				RepareRequestCdnUrling();
				break;
            case SplashStatus.End:
                {
                    return Ending();
                }
            default:
                break;
            }
			return false;
		}

		/// <summary>
		/// A Start hook may call SetStatus itself, as WaitConfirmUpgradeAppStart does for
		/// app_upgrade 0, so the state can change twice before this call returns.
		/// </summary>
		public void SetStatus(SplashStatus nStatus)
		{
			switch(m_CurrentStatus)
			{
            case SplashStatus.RequestAppVersion:
                RequestAppVersionEnd();
                break;
            case SplashStatus.RequestPlatFormInfo:
                RequestPlatFormInfoEnd();
                break;
            case SplashStatus.NetTypeConfirm:
                NetTypeConfirmEnd();
                break;
            case SplashStatus.CopyNecessaryFiles:
				CopyNecessaryFilesEnd();
                break;
            case SplashStatus.RequestUpgradeConfig:
                RequestUpgradeConfigEnd();
                break;
            case SplashStatus.InitSplashLang:
                InitSplashLangEnd();
                break;
            case SplashStatus.WaitConfirmUpgradeApp:
                WaitConfirmUpgradeAppEnd();
                break;
            case SplashStatus.UpgradeApp:
                UpgradeAppEnd();
                break;
            case SplashStatus.InitAssetManager:
                InitAssetManagerEnd();
                break;
			case SplashStatus.RepareRequestCdnUrl:
				RepareRequestCdnUrlEnd();
				break;
            default:
                break;
			}

			// This is set between the two switches so that a nested SetStatus from a Start hook
			// ends the phase that just began.
			m_CurrentStatus = nStatus;

            switch (m_CurrentStatus)
            {
            case SplashStatus.RequestAppVersion:
                RequestAppVersionStart();
                break;
            case SplashStatus.RequestPlatFormInfo:
                RequestPlatFormInfoStart();
                break;
            case SplashStatus.NetTypeConfirm:
                NetTypeConfirmStart();
                break;
            case SplashStatus.CopyNecessaryFiles:
				CopyNecessaryFilesStart();
                break;
			case SplashStatus.RequestCdnUrl:
				RequestCdnUrlStart ();
				break;
            case SplashStatus.RequestUpgradeConfig:
                RequestUpgradeConfigStart();
                break;
            case SplashStatus.InitSplashLang:
                InitSplashLangStart();
                break;
            case SplashStatus.WaitConfirmUpgradeApp:
                WaitConfirmUpgradeAppStart();
                break;
            case SplashStatus.UpgradeApp:
                UpgradeAppStart();
                break;
            case SplashStatus.InitAssetManager:
                InitAssetManagerStart();
                break;
			case SplashStatus.RepareRequestCdnUrl:
				RepareRequestCdnUrlStart();
				break;
            default:
                break;
            }
		}

		//------------------------------------codeversion------------------------------------
		public void RequestAppVersionStart()
		{
			Debuger.Log("RequestAppVersionStart");
			www = new WWW(PlatformDefine.wwwStreamingAssets()+"codeversion.txt");

		}

		public void RequestAppVersioning()
		{
			// Nothing happens until the download finishes. On an error or empty text the request
			// is dropped and an error is sent, and the state is not changed.
			if (www != null && www.isDone) 
			{
				if(!string.IsNullOrEmpty(www.error))
				{
					Debuger.Log("www.error"+www.error);
					www = null;
					PlatformDefine.SendErrorMsg(GAMEERROR.APP_LOCAL_VERSION);
				}
				else
				{					
					Debuger.Log("codeversion="+www.text);
					//没找到文件www.text返回为null
					if(string.IsNullOrEmpty(www.text))
					{
						www = null;
						PlatformDefine.SendErrorMsg(GAMEERROR.APP_LOCAL_VERSION);						
						return;
					}
					// Newlines are stripped, so a file holding "1.2.0\n" gives 1.2.0.
					PlatformDefine.AppLocalVersion = www.text.Replace("\n",string.Empty);
					www = null;
					SetStatus(SplashStatus.RequestPlatFormInfo);
				}	
			}
		}

		public void RequestAppVersionEnd()
		{
			Debuger.Log("RequestAppVersionEnd");
			// Language strings are loaded as this phase ends, before the later phases show any
			// splash_lang text.
			PlatformDefine.InitLang();
		}

        //------------------------------------获取设备信息------------------------------------
        public void RequestPlatFormInfoStart()
		{
			Debuger.Log("RequestPlatFormInfoStart");
			// The callback is registered before the call so the reply has a handler when it
			// arrives.
			PlatformHelper.RegisterFunc(PLATFORM_CALLBACK_FUN.SYSTEMINFO, SystemInfoCallBack);
            JSONObject param = new JSONObject();
            param.Add("work_path", new JSONValue(PlatformDefine.PersistentDataPath()));
            param.Add("game_version", new JSONValue(PlatformDefine.AppLocalVersion));
            PlatformHelper.call("systeminfo", param);           
        }

        public void RequestPlatFormInfoing()
		{
            // Waits until SystemInfoCallBack sets the flag. EnterFlow clears the flag on every
            // entry.
            if (!PlatformDefine.getsdkinfosuccess)
            {
                return;
            }
            SetStatus(SplashStatus.RequestCdnUrl);           
            
        }

        public void RequestPlatFormInfoEnd()
		{
			Debuger.Log("RequestPlatFormInfoEnd");
		}

        //------------------------------------复制必要文件------------------------------------
        public bool LoseNecessaryFiles()
        {
            // Only these three names are checked. Each one missing under the persistent path is
            // queued, and its read from streaming assets starts right away.
            string[] necessaryFileDeque = new string[] { "chunkconfig.txt", "json.txt", "lang.txt" };
            for (int i = 0; i < necessaryFileDeque.Length; i ++)
            {
                if (File.Exists(PlatformDefine.PersistentDataPath() + necessaryFileDeque[i]))
                {
                    continue;
                }
                ResLoadEntity entity = new ResLoadEntity();
                entity.fileinfo = null;
                entity.loader = new WWW(PlatformDefine.wwwStreamingAssets() + necessaryFileDeque[i]);
                entity.resName = necessaryFileDeque[i];
                NecessaryFiles.Add(entity);

            }
            // True when at least one file has to be copied.
            return NecessaryFiles.Count > 0;            
        }

        public void CopyNecessaryFilesStart()
        {
            Debuger.Log("RequestAppChunkConfigStart");
            
        }

        public void CopyNecessaryFilesing()
        {
            // An empty list means every copy is done, so the version phase starts.
            if (NecessaryFiles.Count <= 0)
            {
                SetStatus(SplashStatus.RequestAppVersion);			
                return;
            }
            
            foreach (ResLoadEntity loadentity in NecessaryFiles)
            {
                // Writes only the first finished download that has no error, then removes it. The
                // break is needed because removing an item while foreach runs would break the
                // enumeration. A download with an error is never written and stays in the list.
                if (string.IsNullOrEmpty(loadentity.loader.error) && loadentity.loader.isDone)
                {
                    FileStream file = new FileStream(PlatformDefine.PersistentDataPath() + loadentity.resName,
                         FileMode.Create, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(file);
                    sw.Write(loadentity.loader.text);
                    sw.Close();
                    file.Close();
                    NecessaryFiles.Remove(loadentity);
                    break;
                }
            }

        }

        public void CopyNecessaryFilesEnd()
        {
            Debuger.Log("RequestAppChunkConfigEnd");
        }
        //------------------------------------CDN失败后，稍后尝试服务器是否有效------------------------------------

		public void RepareRequestCdnUrlStart()
		{
			Debuger.Log ("RepareRequestCdnUrlStart");
			// Marks when the wait began, so RepareRequestCdnUrling can measure from it.
			StartTime = System.DateTime.Now.Ticks;
		}

		public void RepareRequestCdnUrling()
		{
			// After about half a second the upgrade-config phase runs again. mCurrentCdnUrlIndex
			// was already advanced, so that run uses the next CDN line.
			if(System.DateTime.Now.Ticks - StartTime > mRepeatConnectAfterTime)
			{
				SetStatus (SplashStatus.RequestUpgradeConfig);
			}
		}

		public void RepareRequestCdnUrlEnd()
		{
			Debuger.Log ("RepareRequestCdnUrlEnd");
			StartTime = 0;
		}

        //------------------------------------获取Cdn------------------------------------
        public void RequestCdnUrlStart()
		{
			Debuger.Log("RequestCdnUrlStart");
			www = new WWW(PlatformDefine.wwwStreamingAssets()+"cdnurl.txt");	
		}

		public void RequestCdnUrling()
		{
			if (www != null && www.isDone) 
			{
				if(!string.IsNullOrEmpty(www.error))
				{
					Debuger.Log(www.error);
					www = null;
					PlatformDefine.SendErrorMsg(GAMEERROR.APP_LOCAL_VERSION);					
				}
				else
				{
					Debuger.Log("cdnurl="+ www.text);
					//没找到文件www.text返回为null
					if(string.IsNullOrEmpty(www.text))
					{
						www = null;
						PlatformDefine.SendErrorMsg(GAMEERROR.APP_CDN_URL);					
						return;
					}

					//cdn里面 只有ip和端口
					string[] serverdest = www.text.Split(':');
					if (serverdest.Length == 2 && !serverdest[0].Equals("http"))
					{
						PlatformDefine.res_upgrade = false;
						SysDef.InitServerUrl(serverdest[0], serverdest[1]);
						SetStatus(SplashStatus.InitAssetManager);
						return;
					}

					mCurrentCdnUrlIndex = 0;
					// The text is split on \n only, so each line becomes one attempt in order,
					// starting again from index zero.
					mCdnUrlArray = www.text.Split('\n');
					SetStatus(SplashStatus.RequestUpgradeConfig);
				}
			}
		}

        public void RequestCdnUrlEnd()
		{
			Debuger.Log ("RequestCdnUrlEnd");
		}

        //------------------------------------获取UpgradeConfig------------------------------------
        public void RequestUpgradeConfigStart()
        {
            Debuger.Log("RequestUpgradeConfigStart index="+mCurrentCdnUrlIndex);
			string tmpUrl = mCdnUrlArray[mCurrentCdnUrlIndex/mConnectTimesPerCdn];
			// The local resource version is parsed from whichever CDN line is in use.
			PlatformDefine.localResVersion = PlatformDefine.parseResVersion (tmpUrl);

			//开发局域网测试
            if (tmpUrl.StartsWith("http://192.168.")||tmpUrl.StartsWith("http://172.18."))
            {
                PlatformDefine.Cdn_Url = tmpUrl;
            }
            else
            {
                PlatformDefine.Cdn_Url = tmpUrl + "&channel=" + PlatformDefine.getPlatformID()
                    +"&channelid="+PlatformDefine.getPlatform();
                    
                 
               

            }
			// The index is advanced before the request, so after a failure it already points at
			// the next line.
			++mCurrentCdnUrlIndex;
			SceneMgr.SetLoadingWithProgessBarTitle (string.Empty);
            www = new WWW(PlatformDefine.Cdn_Url);
		}

		public void RequestUpgradeConfiging()
		{
			if (www != null && www.isDone) 
			{
				if(!string.IsNullOrEmpty(www.error))
				{
					Debuger.Log(PlatformDefine.Cdn_Url+" "+www.error);
					www = null;

					//所有地址都失败则报错，否则稍后再尝试服务器是否有效
					int tmpCdnUrlIndex = mCurrentCdnUrlIndex/mConnectTimesPerCdn;
					if (tmpCdnUrlIndex >= mCdnUrlArray.Length)
                    {
						PlatformDefine.SendErrorMsg(GAMEERROR.APP_UPGRADE_CONFIG);					
					}
					else
					{
						SetStatus (SplashStatus.RepareRequestCdnUrl);
					}
				}
				else
				{
					Debuger.Log(www.text);

					//把服务器返回的json写文件
					FileStream file = new FileStream(PlatformDefine.LuaRootPath()+"appconfig.txt",
						FileMode.Create, FileAccess.Write);
					StreamWriter sw = new StreamWriter (file);
					sw.Write (www.text);
					sw.Close ();
					file.Close ();	


					www = null;

					JSONObject jsonrq = new JSONObject();
					jsonrq.Add("platformid",new JSONValue((double)PlatformDefine.getPlatformID()));
					jsonrq.Add("platform",new JSONValue(PlatformDefine.platform));
					jsonrq.Add("ostype",new JSONValue(PlatformDefine.ostype));
					jsonrq.Add("appversion",new JSONValue(PlatformDefine.AppLocalVersion));
					jsonrq.Add("isjailbreak",new JSONValue(PlatformDefine.isjailbreak));
					jsonrq.Add("diskspace",new JSONValue((double)PlatformDefine.diskspace));
					jsonrq.Add("osversion",new JSONValue(PlatformDefine.osversion));
					
					string jsonrs = null;
					// An exception from the Lua call counts as a failed attempt: the next CDN
					// after the wait, or an error once every line is used.
					try
					{
						jsonrs = LuaMgr.Instance.RequestAppConfig(jsonrq.ToString());
					}
					catch
					{
						if (mCurrentCdnUrlIndex/mConnectTimesPerCdn >= mCdnUrlArray.Length)
						{
							PlatformDefine.SendErrorMsg(GAMEERROR.APP_UPGRADE_CONFIG);
						}
						else
						{
							SetStatus(SplashStatus.RepareRequestCdnUrl);
						}
						return;
					}

					JSONObject obj = SeedJsonTool.ReaderJsonData(jsonrs);
					// An unparsable result sends an error and is not retried.
					if (obj == null)
					{
						Debuger.Log("errror   request app upgrade url ");
						www = null;
						PlatformDefine.SendErrorMsg(GAMEERROR.APP_UPGRADE_JSON);
						return;
					}
					
					//----------是否升级      -1提示升级,非强制  1强制升级  0不升级----------
					if (obj.ContainsKey("app_upgrade")){
						PlatformDefine.app_upgrade = (int)(obj.GetNumber("app_upgrade"));
					}
					//APP版本是否发生改变
					if (obj.ContainsKey("app_version")) {
						PlatformDefine.app_version = obj.GetString ("app_version");
					}
					if (obj.ContainsKey("app_url")){
						PlatformDefine.app_url = obj.GetString("app_url");
					}
					//其他url地址是否升级
					if (obj.ContainsKey("res_upgrade")){
						PlatformDefine.res_upgrade =  obj.GetBoolean("res_upgrade");
					}
					if (obj.ContainsKey("res_url")){
						PlatformDefine.res_url = obj.GetString("res_url");
					}
					if (obj.ContainsKey("res_version")) {
						PlatformDefine.res_version = obj.GetString ("res_version");
					}
					if (obj.ContainsKey("lang_md5")){
						PlatformDefine.lang_md5 = obj.GetString("lang_md5");
					}
					if (obj.ContainsKey("hideguestlogin")){
						PlatformDefine.hideguestlogin = obj.GetBoolean("hideguestlogin");
					}
					if (obj.ContainsKey("hidemainlogin")){
						PlatformDefine.hidemainlogin = obj.GetBoolean("hidemainlogin");
					}
					if (obj.ContainsKey("downloadthread")){
						PlatformDefine.downloadthread = (int)(obj.GetNumber("downloadthread"));
					}
					if (obj.ContainsKey("slowdownload")){
						PlatformDefine.slowdownload = obj.GetBoolean("slowdownload");
					}
					if (obj.ContainsKey("immediatelywrite")){
						PlatformDefine.immediatelywrite = obj.GetBoolean("immediatelywrite");
					}
					if (obj.ContainsKey("silentdownload")){
						PlatformDefine.silentdownload = obj.GetBoolean("silentdownload");
					}
					if (obj.ContainsKey("oldmaplv")){
						PlatformDefine.oldmaplv = obj.GetBoolean("oldmaplv");
					}
					if (obj.ContainsKey("hidePrivileged"))
					{
						PlatformDefine.hidePrivileged = obj.GetBoolean("hidePrivileged");
					}
					if (obj.ContainsKey("isshowerrorid")){
						PlatformDefine.isshowerrorid = obj.GetBoolean("isshowerrorid");
					}
					// Every key that parses as a positive integer is stored in ResUrlList under
					// its text key. Keys such as "0", "-3" or "serverip" are skipped.
					foreach(var item in obj)
					{
						int ikey = -1;
						if(!int.TryParse(item.Key,out ikey))
						{
							continue;
						}
						if(ikey <= 0)
						{
							continue;
						}
						Debuger.Log("key="+item.Key+" value="+item.Value.Str);
						PlatformDefine.ResUrlList[item.Key] = item.Value.Str;
					}
					// On this path the game server address comes from the config reply. The direct
					// path sets it from cdnurl.txt instead.
					SysDef.InitServerUrl(obj.GetString("serverip"),obj.GetString("serverport"));
					
					SetStatus(SplashStatus.InitSplashLang);

				}								
			}
		}

        public void RequestUpgradeConfigEnd()
        {
            Debuger.Log("RequestUpgradeConfigEnd");
        }

        //------------------------------------初始化语言------------------------------------
        public void InitSplashLangStart()
		{
			Debuger.Log("InitSplashLangStart");
			// Cleared so that InitSplashLanging goes straight to the upgrade decision when no
			// download is started.
			www = null;
			// A new lang.txt is fetched only when the server gave an MD5 and the local file hashes
			// differently. The local hash is lowered before the compare.
			if (!string.IsNullOrEmpty (PlatformDefine.lang_md5)) 
			{
				FileStream file_read = new FileStream (PlatformDefine.LangPath (), FileMode.Open, FileAccess.Read);
				StreamReader sr = new StreamReader (file_read);
				string fileStr = sr.ReadToEnd ();
				sr.Close ();
				file_read.Close ();
				if (!PlatformDefine.lang_md5.Equals (PlatformDefine.stringMd5 (fileStr).ToLower ())) {
					Debuger.Log ("InitSplashLangStart download new lang.txt");
					www = new WWW (PlatformDefine.res_url + "lang.txt");					
				}
			}

		}

		public void InitSplashLanging()
		{
			if (www != null){
				if (!www.isDone){
					return;
				}
				Debuger.Log("InitSplashLanging www.isDone"+www.error);
				if(string.IsNullOrEmpty(www.error))
				{	
					Debuger.Log("new lang is ="+www.text);
					Debuger.Log("PlatformDefine.lang_md5="+PlatformDefine.lang_md5);
					Debuger.Log("PlatformDefine.stringMd5(www.text).ToLower()="+PlatformDefine.stringMd5(www.text).ToLower());
					// The download is written only when its own hash matches lang_md5. A failed or
					// mismatched download keeps the old file, and the flow still moves on.
					if(PlatformDefine.lang_md5.Equals(PlatformDefine.stringMd5(www.text).ToLower()))
					{
						Debuger.Log("====================InitSplashLanging"+PlatformDefine.stringMd5(www.text));
						FileStream file = new FileStream(PlatformDefine.LangPath(),
							FileMode.Truncate, FileAccess.Write);
						StreamWriter sw = new StreamWriter (file); 
						sw.Write (www.text);
						sw.Close ();
						file.Close ();					
						// Reloaded so the splash text uses the new strings.
						PlatformDefine.InitLang();
					}
				}
			}
			
			// The upgrade prompt needs both a non-zero app_upgrade and an app_url. Otherwise asset
			// loading starts.
			if (PlatformDefine.app_upgrade != 0 && !string.IsNullOrEmpty(PlatformDefine.app_url))
			{
				SetStatus (SplashStatus.WaitConfirmUpgradeApp);
			} 
			else 
			{
				SetStatus (SplashStatus.InitAssetManager);
			}
		}

		public void InitSplashLangEnd()
		{
			Debuger.Log("InitSplashLangEnd");
		}

        //------------------------------------询问是否同意升级------------------------------------
        public void WaitConfirmUpgradeAppStart()
        {
			Debuger.Log("WaitConfirmUpgradeAppStart");
			SceneMgr.SetLoadingWithProgessBarTitle (string.Empty);
			// WaitConfirmUpgradeApping returns early while alterres is still WAITING, so the box
			// callback must change it before this phase can end.
			PlatformDefine.alterres = ALTER_RES.WAITING;

			//非强制升级     -1提示升级,非强制
			if(PlatformDefine.app_upgrade < 0)
			{
				string msg = PlatformDefine.formatstring(PlatformDefine.splash_lang[8], new string[] { PlatformDefine.app_version, PlatformDefine.nettype });

				MsgBox.ShowMsgBox(msg, PlatformDefine.splash_lang[7], PlatformDefine.splash_lang[10], PlatformDefine.splash_lang[9], PlatformDefine.MsgBoxCallback);
			}
			//强制升级      1提示升级,强制
			else if(PlatformDefine.app_upgrade > 0)
			{
				string msg = PlatformDefine.formatstring(PlatformDefine.splash_lang[8], new string[] { PlatformDefine.app_version, PlatformDefine.nettype });
				MsgBox.ShowMsgBox(msg, PlatformDefine.splash_lang[7], PlatformDefine.splash_lang[10], PlatformDefine.MsgBoxCallback, false);
			}
			else
			{
				SetStatus (SplashStatus.InitAssetManager);
			}
        }

        public void WaitConfirmUpgradeApping()
        {
			if (ALTER_RES.WAITING == PlatformDefine.alterres) 
			{
				return;
			}
			// ENTER goes on to asset loading and CANCEL starts the app upgrade. Any other value
			// leaves the phase in place.
			if (ALTER_RES.ENTER == PlatformDefine.alterres) 
			{
				SetStatus (SplashStatus.InitAssetManager );
			} 
			else if (ALTER_RES.CANCEL == PlatformDefine.alterres) 
			{				
				SetStatus (SplashStatus.UpgradeApp);
			}
			return ;
        }

		public void  WaitConfirmUpgradeAppEnd()
		{
			Debuger.Log("WaitConfirmUpgradeAppEnd");
		}


        //------------------------------------升级App------------------------------------
        public void UpgradeAppStart()
        {
			Debuger.Log("UpgradeAppStart");

			JSONObject param = new JSONObject();
			param.Add("app_version",new JSONValue(PlatformDefine.app_version));
			param.Add("app_url",new JSONValue(PlatformDefine.app_url));

            // The native helper runs the upgrade. UpgradeApping polls it through
            // CheckAppUpgradeStatus.
            PlatformHelper.call("app_upgrade",param);
        }

        public void UpgradeApping()
        {
			string statusstr = PlatformHelper.CheckAppUpgradeStatus();
			// An empty status string, an unparsable one, or one without a status key changes
			// nothing on this poll.
			if (!string.IsNullOrEmpty (statusstr)) 
			{
				JSONObject statusdata = SeedJsonTool.ReaderJsonData(statusstr);
				if(statusdata != null)
				{
					if (statusdata.ContainsKey ("status")) 
					{						
						int tmpStatus = (int)statusdata.GetNumber("status");
						//正在校验
						if(tmpStatus == 1)
						{
							SceneMgr.SetLoadingWithProgessBarTitle (string.Empty);
							SetStatus (SplashStatus.InitAssetManager);
						}
						//升级中/下载中
						else if(tmpStatus == 11 || tmpStatus == 10)
						{
							//下载进度
							int progress = 0;
							// max starts at 1, and the bar is only set when max is positive, so a
							// max of 0 never divides by zero. Example: progress 512 of max 2048
							// sets the bar to 0.25.
							int max = 1;
							if(statusdata.ContainsKey("progress") && statusdata.ContainsKey("max"))
							{
								progress = (int)statusdata.GetNumber("progress");
								max = (int)statusdata.GetNumber("max");
								SceneMgr.SetLoadingWithProgessBarTitle(PlatformDefine.splash_lang[4]
								                                       +"("+PlatformDefine.splitnumer(progress) 
								                                       +"/"+ PlatformDefine.splitnumer(max) 
								                                       +")");
								//完成百分比
								if(max > 0)
								{
									SceneMgr.SetLoadingWithProgressBarValue((float)progress / (float)max);
								}
							}
							else
							{
								SceneMgr.SetLoadingWithProgessBarTitle(PlatformDefine.splash_lang[4]);								
							}
						}
						//删除文件中
						else if(tmpStatus == 13)
						{
							SceneMgr.SetLoadingWithProgessBarTitle (PlatformDefine.splash_lang[6]);
						}
                        //拷贝文件中
                        else if (tmpStatus == 14)
                        {
							SceneMgr.SetLoadingWithProgessBarTitle(PlatformDefine.splash_lang[31]);
                        }
						//下载失败    可能失败
						else if(tmpStatus > 0 && tmpStatus < 14)
						{
							SceneMgr.SetLoadingWithProgessBarTitle(PlatformDefine.splash_lang[30]);
						}
						//校验失败
						else if(tmpStatus == 16)
						{
							SceneMgr.SetLoadingWithProgessBarTitle (PlatformDefine.splash_lang[18]);
						}
						//没网络
						else if(tmpStatus == 15)
						{
							SceneMgr.SetLoadingWithProgessBarTitle(PlatformDefine.splash_lang[28]);
						}
						//未知
						else
						{
							SceneMgr.SetLoadingWithProgessBarTitle (PlatformDefine.splash_lang [29]);
						}						
					}
				}				
			}

        }

		public void UpgradeAppEnd()
		{
			Debuger.Log("UpgradeAppEnd");
		}

        //------------------------------------检查网络------------------------------------
        public void NetTypeConfirmStart() 
        {
			Debuger.Log("NetTypeConfirmStart");
			PlatformDefine.alterres = ALTER_RES.WAITING;
			// Shows the current network type, with WIFI written as Wi-Fi, or a fallback text when
			// the type is unknow.
			if(!PlatformDefine.nettype.Equals("unknow"))
			{
				string[] arystr = {PlatformDefine.nettype};
				if(arystr[0].Equals("WIFI"))
				{
					arystr[0] = "Wi-Fi";
				}
				string msg = PlatformDefine.formatstring(PlatformDefine.splash_lang[19],arystr);
				MsgBox.ShowMsgBox(msg, PlatformDefine.splash_lang[17]);
			}
			else
			{
				MsgBox.ShowMsgBox(PlatformDefine.splash_lang[18], PlatformDefine.splash_lang[17]);
			}
        }

        public void NetTypeConfirming() 
        {
			if (ALTER_RES.WAITING == PlatformDefine.alterres) 
			{
				return;
			}
			if (ALTER_RES.ENTER == PlatformDefine.alterres) 
			{
                //检测是否丢失必要文件
                if (LoseNecessaryFiles())
                {
                    SetStatus(SplashStatus.CopyNecessaryFiles);
                }
                else
                {
                    SetStatus(SplashStatus.RequestCdnUrl);
                }
			}
			else if (ALTER_RES.CANCEL == PlatformDefine.alterres) 
			{
				// CANCEL opens the system network settings and resets alterres to WAITING, so this
				// phase waits again for a new answer.
				PlatformHelper.call("netsetting");
				PlatformDefine.alterres = ALTER_RES.WAITING;
				SceneMgr.SetLoadingWithProgessBarTitle(PlatformDefine.splash_lang[27]);
			}
        }


        public void NetTypeConfirmEnd()
		{
			Debuger.Log("RequestPlatFormInfoEnd");
		}

        //------------------------------------资源更新------------------------------------
        public void InitAssetManagerStart()
        {
            App.game.assetManager.Init();
        }

        public void InitAssetManagering()
        {
            // Once the asset manager reports it is ready, the flow ends on the next poll.
            if (App.game.assetManager.isInit())
            {
                SetStatus(SplashStatus.End);
                return;
            }
            if (App.game.assetManager.GetStatus() == AssetManagerStatus.MoveFilesAssetToExpansion)
            {
				SceneMgr.SetLoadingWithProgessBarTitle (PlatformDefine.splash_lang [2]);
                float tmpProgress = App.game.assetManager.MoveFilesAssetToExpansionProgress();
                // Progress is capped at 0.99 so the bar never shows full before isInit is true.
                if (tmpProgress >= 1.0f)
                {
                    tmpProgress = 0.99f;
                }
				SceneMgr.SetLoadingWithProgressBarValue(tmpProgress);
            }
            else if (App.game.assetManager.GetStatus() == AssetManagerStatus.NotEnoughDiskForAssetFiles)
            {
				// Not enough disk space: a notice is shown and the state goes to Idle, where
				// WaitFlow does no work.
				WaittingSettingDisk ();
                SetStatus(SplashStatus.Idle);
                return;
            }
            else if(App.game.assetManager.GetStatus() !=AssetManagerStatus.Init)
            {
				SceneMgr.SetLoadingWithProgessBarTitle (PlatformDefine.splash_lang [1]);
            }
        }

        public void InitAssetManagerEnd()
		{
		}

		public void WaittingSettingDisk()
		{
			Debuger.Log ("WaittingConfirmStart");
			MsgBox.ShowMsgBox (PlatformDefine.splash_lang [32], PlatformDefine.splash_lang [33],PlatformDefine.splash_lang [25],(MsgCallBack)null,false); //1空间不足请先清理手机内存//提示
			SceneMgr.SetLoadingWithProgessBarTitle(PlatformDefine.splash_lang[32]);
		}            

		private static void MsgBoxCallback(int choice)
		{
			PlatformHelper.call ("disksetting");
		}


        /// <summary>
        /// Returning true through WaitFlow marks this flow as finished.
        /// </summary>
        public bool Ending()
        {
            return true;
        }
    }

}
