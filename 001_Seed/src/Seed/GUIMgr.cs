/*
 * Manages the UI frames, each one a prefab instance stored under a string ID and parented beneath
 * one shared panel that a dedicated orthographic GUI camera renders. Start must run first, because
 * InitCarmera creates that panel and camera, and RegisterFrame and UICamera depend on them.
 * ShowFrame and CloseFrame stack frames by adding and then removing a per-frame depth offset on
 * their UIPanels. For full-screen frames they also turn the scene camera and the "Camera" children
 * of lower frames off and back on. Button events from sendEvnet are queued and delivered in
 * Update, which then destroys frames queued for removal and forwards Update to every frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
	internal class GUIMgr
	{
		
		//需要“最靠前”显示的uiFrame评定为这个值
		private const int toppest  = 1000;
		public delegate void FrameEvent(string FrameId);
		
		/// <summary>
		/// Callbacks run with the frame ID after ShowFrame and CloseFrame; the Contains checks make
		/// registering the same delegate twice a no-op.
		/// </summary>
		private List<FrameEvent> showFrameEventList = new List<FrameEvent>();
		private List<FrameEvent> closeFrameEventList = new List<FrameEvent>();
		
	
		public void RegisterShowFrameListener(FrameEvent showEvent)
		{
			if(!showFrameEventList.Contains(showEvent))
			{
				showFrameEventList.Add(showEvent);
			}
		}
		
		public void UnregisterShowFrameListener(FrameEvent showEvent)
		{
			if(showFrameEventList.Contains(showEvent))
			{
				showFrameEventList.Remove(showEvent);
			}
		}
		
		public void RegisterCloseFrameListener(FrameEvent showEvent)
		{
			if(!closeFrameEventList.Contains(showEvent))
			{
				closeFrameEventList.Add(showEvent);
			}
		}
		
		public void UnregisterCloseFrameListener(FrameEvent showEvent)
		{
			if(closeFrameEventList.Contains(showEvent))
			{
				closeFrameEventList.Remove(showEvent);
			}
		}
		/// <summary>
		/// CurFrameId and Fun_Close mirror the last pair in list_franmeDic/list_fun, the top of the
		/// close stack; InputMgr calls Fun_Close when the Android back key is pressed.
		/// </summary>
		public string CurFrameId;
		public ButtonEvent Fun_Close;
		/// <summary>
		/// Pushes the pair and makes it current; a duplicate id is pushed again rather than
		/// replacing the earlier entry. If an add throws, the current pair is cleared.
		/// </summary>
		public void  RegisterCloseEvent(string id,ButtonEvent fun)
		{
			try{
			   this.CurFrameId=id;
			   this.Fun_Close=fun;
				list_franmeDic.Add(id);
				list_fun.Add(fun);
			}catch{
		       this.CurFrameId=null;
			   this.Fun_Close=null;
			}
		}
		
		/// <summary>
		/// Removes only the first entry matching id, together with the callback at the same index,
		/// then restores the last remaining pair as current. Example: [A,B,C] minus B gives [A,C]
		/// with C current; if the list empties, both stay null.
		/// </summary>
		public void UnRegisterCloseEvent(string id)
		{
			
			try{
			   this.CurFrameId=null;
			   this.Fun_Close=null;
				int Count = list_franmeDic.Count;
				if (Count>0)
				{
					for(int i=0;i<list_franmeDic.Count;i++)
					{
						if(list_franmeDic[i]==id)
						{
							list_franmeDic.RemoveAt(i);
							list_fun.RemoveAt(i);
							break;
						}
					}
					
					if(list_franmeDic.Count>0)
					{
						this.CurFrameId=this.list_franmeDic[list_franmeDic.Count-1];
						this.Fun_Close=this.list_fun[list_fun.Count-1];
					}
					
				}
			}catch{
		       this.CurFrameId=null;
			   this.Fun_Close=null;
			}
		}
		
		public delegate void ButtonEvent(string events);
		public delegate void ReceiveEvent(string eventName,string message);
		
		/// <summary>
		/// Cache of instantiated sound objects keyed by sound resource name, filled by
		/// PlayMenuSound so each sound is instantiated once.
		/// </summary>
		public Dictionary<string,UnityEngine.GameObject>dic=new Dictionary<string, UnityEngine.GameObject>();
		
		
		private Dictionary<string, GUIFrame> frameDic = new Dictionary<string,GUIFrame>();
		/// <summary>
		/// Parallel lists: index i of list_fun is the close callback for index i of list_franmeDic,
		/// so they must be changed together.
		/// </summary>
		public List<string> list_franmeDic = new List<string>();
		public List<ButtonEvent> list_fun = new List<ButtonEvent>();
		
		/// <summary>
		/// Reads the component of the camera object built in InitCarmera, so it is valid only after
		/// Start.
		/// </summary>
		public UnityEngine.Camera UICamera
		{
			get { return camera.GetComponent<UnityEngine.Camera>(); }
		}
		
		
		
		public Dictionary<string, GUIFrame>  FetchAllFrame
		{
			get{ return frameDic; }
		}
		
		public float CameraSize
		{
			get{ return cam.orthographicSize;}
		}
		
		
		public Dictionary<string,GUIFrame> FrameDic
		{
			get { return frameDic; }
		}

		/// <summary>
		/// Duplicate IDs are logged and ignored. The frame object is created with a parameterless
		/// constructor and added to frameDic before its prefab, loaded by the same ID, is
		/// instantiated.
		/// </summary>
		public void RegisterFrame<T>(string ID)where T : GUIFrame
		{
			if(frameDic.ContainsKey(ID))
			{
				Debuger.LogWarning("system has contained Frame " + ID);
				return;
			}
			
			T frame = Activator.CreateInstance(typeof(T)) as T;
			frameDic.Add(ID,frame);
			
			//放到游戏世界中
			var srcGameObj = App.game.resMgr.Instantiate(ID, false) as GameObject;	
			// Strips any UICamera and Camera found in the prefab so that only the shared GUI
			// camera renders the frame and raycasts into it.
			if (srcGameObj.GetComponentInChildren <UICamera>() != null)
			{
				UnityEngine.GameObject.Destroy(srcGameObj.GetComponentInChildren <UICamera>());
			}
			if (srcGameObj.GetComponentInChildren <UnityEngine.Camera>() != null)
			{
				UnityEngine.GameObject.Destroy(srcGameObj.GetComponentInChildren <UnityEngine.Camera>());
			}
			

			var obj = srcGameObj;
			frame.Root = obj;
			
			
			frame.Active = false;		
			
			obj.transform.parent = default_panle.transform;


		

			// Inactive children are included; labels whose MultiLanguageId parses as an integer
			// get localized text, and non-numeric IDs are left unchanged.
			UILabel[] labels = obj.transform.GetComponentsInChildren<UILabel> (true);
			foreach (UILabel item in labels) {
				if(!string.IsNullOrEmpty(item.MultiLanguageId))
				{
					int id = 0;
					if(int.TryParse(item.MultiLanguageId,out id))
					{
						item.text =  App.game.multiLangMgr.GetText(id);
						
					}
				}
			}
			
			UIAnchor [] anchors = obj.GetComponentsInChildren<UIAnchor> (true);
			foreach (var item in anchors) {
				item.uiCamera=UICamera;
			}
			
			//让子类注册事件
			frame.RegisterEvents();
			
		}
		
		private List<string> removelist = new List<string>();
		
		/// <summary>
		/// Unknown IDs are ignored. With destoryImmediately the frame is closed, its events
		/// unregistered, its root destroyed and its entry removed; otherwise the ID is queued once
		/// in removelist and handled in the next Update.
		/// </summary>
		public void UnRegisterFrame(string ID,bool destoryImmediately = false)
		{
			if(!frameDic.ContainsKey(ID))
			{
				return;
			}
			
			if(destoryImmediately){
				if(frameDic.ContainsKey(ID))
				{
					
					CloseFrame(ID);
					frameDic[ID].UnRegisteEvents();
					App.game.resMgr.Destory(frameDic[ID].Root);
					frameDic.Remove(ID);
				}
			}else{
				if (!removelist.Contains(ID))
				{
					removelist.Add(ID);
				}
			}
		}


		/// <summary>
		/// Closes and destroys every frame, then clears pending removals so Update does not log
		/// missing keys for them.
		/// </summary>
		public void UnRegisterAllFrame()
		{
			foreach (string ID in frameDic.Keys)
			{
				CloseFrame(ID);
				frameDic[ID].UnRegisteEvents();
				App.game.resMgr.Destory(frameDic[ID].Root);
			}
			removelist.Clear();
			frameDic.Clear();
		}
		
		/// <summary>
		/// At most one handler per event name; a second registration is logged and ignored rather
		/// than replacing the first.
		/// </summary>
		private Dictionary<string,ButtonEvent> eventlist = new Dictionary<string, ButtonEvent>();
		public void RegisterEvent(string name,ButtonEvent bevent)
		{
			if(eventlist.ContainsKey(name))
			{
				Debuger.LogWarning("eventlist has contain the event " + name);
				return;
			}
			
			eventlist.Add(name, bevent);
		}
		
		public void UnRegisterEvent(string name)
		{
			if(!eventlist.ContainsKey(name))
			{
				return;
			}
			
			eventlist.Remove(name);
		}

		/// <summary>
		/// eventMsgNameList and eventMsgList form one queue of pending events (name at i, message
		/// at i), drained in Update.
		/// </summary>
		private List<string> eventMsgNameList = new List<string>();
		private List<string> eventMsgList = new List<string>();
		private List<ReceiveEvent> receivelist = new List<ReceiveEvent>();
		public void RegisterReceiver(ReceiveEvent receiver)
		{
			if (!receivelist.Contains(receiver))
			{

				receivelist.Add(receiver);
			}
		}

		public void UnRegisterReceiver(ReceiveEvent receiver)
		{
			if (receivelist.Contains(receiver))
			{
				receivelist.Remove(receiver);
			}
		}

		/// <summary>
		/// Events are dropped while a scene loads, except the three named ones, and also when no
		/// handler is registered under the name, so receivers only see names that have an eventlist
		/// handler. Accepted events are queued, not invoked.
		/// </summary>
		public void sendEvnet(string name, string msg)
		{
			if (App.game.sceneMgr.IsLoading()
			    && name != "MainCityFunc_NewIcon"
			    && name != "MainCityFunc_TaskComplete"
			    && name != "MainCityFunc_TaskAccept")
			{
				return;
			}
			if (!eventlist.ContainsKey(name))
			{
				return;
			}
			eventMsgNameList.Add(name);
			eventMsgList.Add(msg);
		}

		public GUIFrame getFrame(string ID){
			if (!frameDic.ContainsKey (ID)) {
				return null;
			}
			
			return frameDic[ID];

		}

		private List<string> fullScreenFrames = new List<string>();
		
		private List<string> showlist = new List<string>();
		public void ClearShowList()
		{
			showlist.Clear();
		}
		
		/// <summary>
		/// Does nothing for unknown IDs or destroyed roots. The depth and start work runs only for
		/// an inactive frame, but the full-screen camera handling and the show listeners run on
		/// every call.
		/// </summary>
		public void ShowFrame(string ID,bool isToppest = false)
		{
            if(!frameDic.ContainsKey(ID))
			{
                return;
			}

            if (frameDic[ID].Root == null)
            {
                return;
            }


		
			{
			
				if (!frameDic[ID].Active )
				{	
					// Takes the highest offset among active frames below toppest and adds 10.
					// Example: active frames at 10 and 20 give 30, so a panel of depth 2 becomes
					// 32; CloseFrame subtracts the same 30.
					int depthIndex = 0;
					foreach(string key in frameDic.Keys)
					{
						if (frameDic[key].Root == null)
						{
							continue;
						}
						if(frameDic[key].Active && frameDic[key].increase_depth < toppest &&frameDic[key].increase_depth > depthIndex)
						{
							//不取丢失“优先级”的更大值，而是取正常的哪个就行了，不然容易到
							depthIndex = frameDic[key].increase_depth; 
						}
					}

					frameDic[ID].Root.transform.localPosition = new Vector3(0,0,0 * depthIndex);

					UIPanel [] panels = frameDic[ID].Root.transform.GetComponentsInChildren<UIPanel> (true);
					frameDic[ID].increase_depth = 10 + depthIndex;

					if(isToppest)
						frameDic[ID].increase_depth = toppest;
					for (int i = 0; i < panels.Length; i++) {
						panels[i].depth += frameDic[ID].increase_depth;
					}	
					// Panels of this frame are forced to depth 1 regardless of the offset just
					// applied.
					if(ID == "PortalDoor")
					{
						for (int i = 0; i < panels.Length; i++) {
							panels[i].depth = 1;
						}	
					}
				
					frameDic[ID].Active = true;	
					frameDic[ID].Start();

                    App.game.guideMgr.OpenFrame(ID);
					PlayMenuSound(ID);
				}
		
				// Hides the scene camera and the "Camera" child of every active frame stacked
				// below this one, except "Connecting".
				if(fullScreenFrames.Contains(ID) && App.game.sceneMgr.sceneCamera.MainCamera!=null)	//如果当前打开的frame是全屏UI,则把主交摄像机关闭
				{
						if(App.game.sceneMgr.sceneCamera.MainCamera.gameObject.activeSelf)
						App.game.sceneMgr.sceneCamera.MainCamera.gameObject.SetActive(false);
						
						foreach(string key in frameDic.Keys){
							if(key == "Connecting")
								continue;
						    if(frameDic[key].Root==null)
							continue;
							if(frameDic[key].Active && frameDic[key].increase_depth < frameDic[ID].increase_depth)
							{
								
								Transform child=frameDic[key].Root.transform.FindChild("Camera");					
								child.gameObject.SetActive(false);
							}
						}
				}
				
					// The count is read once, so listeners added during a callback are not called
					// in this pass.
					for(int i=0,count=showFrameEventList.Count;i<count;++i)
					{
						showFrameEventList[i](ID);
					}
				
			}
			
		}
		/// <summary>
		/// 开Frame时设置音效来自Frame的go
		/// </summary>
		/// <param name="eventName"></param>
		public void PlayMenuSound(string eventName)
		{
			if (!App.game.localUserData.isOpenGameMusic)
				return;

			// Looks up sound table rows whose "handle" equals the frame ID and uses only the first
			// match.
			List<s_menu_sound_info.s_menu_sound_info_data> list  = s_menu_sound_info.GetDataByQuery(new string[]{  "handle" },new string[]{  "==" },new string[]{ eventName });
			if (list.Count>0)
			{			
				if(dic.ContainsKey(list[0].sound))
				{
					go=dic[list[0].sound];
				}
				else
				{
					go = App.game.resMgr.Instantiate(list[0].sound, false) as GameObject;
					dic.Add(list[0].sound,go);	
				}
				if(go!=null)
				{		
					// The cached object's own AudioSource is disabled; its clip is copied onto the
					// panel's AudioSource, which is disabled and re-enabled after the swap.
					go.GetComponent<AudioSource>().enabled=false;
					AudioClip clip=go.GetComponent<AudioSource>().clip;
                    var audioSource = default_panle.GetComponent<AudioSource>();
					if( audioSource != null)
					{
						audioSource.clip=clip;
						audioSource.volume = 1f;
						audioSource.enabled=false;
						audioSource.enabled=true;
					}
				}
			}
		}
		
		/// <summary>
		/// Last sound object chosen by PlayMenuSound.
		/// </summary>
		public GameObject go;
		
		/// <summary>
		/// Camera state is fixed first, even when the frame is already inactive. Depth removal and
		/// close listeners run only if the frame was active.
		/// </summary>
		public void CloseFrame(string ID)
		{
			if(!frameDic.ContainsKey(ID))
			{
				return;
			}


			// 判断是否还应该开之前的摄像头
			int depthIndex = 0;
			String maxDepthFrameId = null;
			bool canOpenDefault = true;
			// Finds other active full-screen frames; if none remain, the scene camera is turned
			// back on.
			foreach(string key in frameDic.Keys){
				if(key != ID && frameDic[key].Active 
					&& fullScreenFrames.Contains(key))	
				{
					canOpenDefault = false;
					if(frameDic[key].increase_depth > depthIndex)
					{
						depthIndex = frameDic[key].increase_depth;
						maxDepthFrameId = key;
					}
				}
			}
			
			if(canOpenDefault && App.game.sceneMgr.sceneCamera.MainCamera!=null
				&& App.game.sceneMgr.sceneCamera.MainCamera.gameObject.activeSelf == false)
			{
				App.game.sceneMgr.sceneCamera.MainCamera.gameObject.SetActive(true);//如果所有的frame都关闭则开启主交摄像头
			}

	
			// Restores cameras of active frames between the highest other full-screen frame and
			// this one. Example: closing full-screen F at 40 while full-screen G at 20 stays open,
			// frames at 20 and 30 regain cameras and the one at 10 stays hidden.
			if(fullScreenFrames.Contains(ID))
			{
				foreach(string key in frameDic.Keys){
					if(key == "Connecting")
						continue;
				    if(frameDic[key].Root==null)
						continue;
					if(frameDic[key].Active 
						&& frameDic[key].increase_depth < frameDic[ID].increase_depth
						&& frameDic[key].increase_depth >= depthIndex)
					{
						Transform child = frameDic[key].Root.transform.FindChild("Camera");					
						child.gameObject.SetActive(true);
					}
				}
				
			}


			if(frameDic[ID].Active)
			{
				frameDic[ID].Root.transform.localPosition = new Vector3(0,0,0);
				frameDic[ID].Enable = false;
				frameDic[ID].Active = false;
			}
			else 
				return;

			UIPanel [] panels = frameDic[ID].Root.transform.GetComponentsInChildren<UIPanel> (true);
			for (int i = 0; i < panels.Length; i++) {
				panels[i].depth -= frameDic[ID].increase_depth;
			}

			for(int i=0,count=closeFrameEventList.Count;i<count;++i)
			{
				closeFrameEventList[i](ID);
			}
		}
		
		
		/// <summary>
		/// default_page is the root of the GUI hierarchy; default_panle parents every frame and
		/// carries the AudioSource used for menu sounds.
		/// </summary>
		public GameObject default_page;
		public GameObject default_panle;
		private GameObject camera;
		private Camera cam;
		
	
		
		/// <summary>
		/// Builds the page, panel and camera on the "GUI" layer, assembles them away from the
		/// origin and then moves the page to zero.
		/// </summary>
		private void InitCarmera()
		{
			int index = LayerMask.NameToLayer("GUI");
			
			//创建默认page
			default_page = new GameObject();
			
			//把它挪个远点地方，让它只能看到正交摄像机的内容
			default_page.transform.position = new Vector3(500,500,500);
			
			default_page.name = "default_page";
			default_page.layer = index;
			
			//创建UI摄像机
			camera = new GameObject();
			camera.name = "camera";
			camera.layer = index;
			
			default_page.AddComponent <AudioListener>();
			
			//创建默认panel
			default_panle = new GameObject();
			default_panle.transform.localPosition = new Vector3(0,0,-10);
			default_panle.name = "default_panel";
			default_panle.layer = index;
			
			default_panle.AddComponent<AudioSource>();
			
			//组装在一起
			default_panle.transform.parent = default_page.transform;
			camera.transform.parent = default_page.transform;
			
			default_page.transform.position = Vector3.zero; //放在应该放到的位置
			
			{
				//初始化摄像机
				cam = camera.AddComponent<Camera>();
				
				// Clears only depth, so the UI draws over the scene; it renders the GUI and
				// GUIModel layers, and UICamera raycasts only the GUI layer.
				cam.clearFlags = CameraClearFlags.Depth;
				cam.cullingMask = (1 << index)| (1 << LayerMask.NameToLayer("GUIModel"));
				cam.orthographic = true;
				cam.orthographicSize = 1;
				cam.nearClipPlane = -20;
				cam.farClipPlane = 20;
				cam.depth = 1;
				
				//设置射线
				UICamera ray = camera.AddComponent<UICamera>();
				ray.eventReceiverMask = 1 << index;
				ray.allowMultiTouch = true;
				
				int screenW = Screen.width;
				int screenH = Screen.height;
				
				// Swaps the dimensions so the width is always the longer side, as in landscape.
				if (screenH>screenW)
				{
					int _temp = screenH;//交换高宽
					screenH = screenW;
					screenW = _temp;
				}
				//1110x640 = 1.7344
				//1280x768 = 1.667
				//1136x640 = 1.775
				//960x640  = 1.5
				//1024x768 = 1.333
				//960x540  = 1.7778
				float one_2 = 3f/2f;
				float five_9 = 1.775f;
				float four_3 = 4f/3f;
				// Picks the nearest of 3:2, 1.775 and 4:3, with ties going to the earlier one, and
				// sets the size to max(refW/screenW, refH/screenH). Example: 1920x1080 is 1.778,
				// level 2, max(1136/1920, 640/1080) = 0.5926.
				float screenSize = (screenW*1.0f)/screenH;
				float delta_1 = Math.Abs(screenSize - one_2);
				float delta_2 = Math.Abs(screenSize - five_9);
				float delta_3 = Math.Abs(screenSize - four_3);
				int level = 1;
				float min = delta_1;
				if (delta_2 < min)
				{
					level = 2;
					min = delta_2;
				}
				if (delta_3 < min)
				{
					level = 3;
					min = delta_3;
				}
				float max_w = 1;
				float max_h = 1;
				switch (level)
				{
					case 1:
						max_w = 960f/screenW;
						max_h = 640f/screenH;
						break;
					case 2:
						max_w = 1136f/screenW;
						max_h = 640f/screenH;
						break;
					case 3://1024*768
						max_w = 1024f/screenW;
						max_h = 768f/screenH;
						break;
				}
				cam.orthographicSize = Math.Max(max_w,max_h);
				Debuger.Log(SystemInfo.deviceModel+" , "+Screen.width + " , " + Screen.height + " , " + Screen.dpi + " , "+cam.orthographicSize);
				
			}
			
			// All three objects survive scene loads and are recorded in Main.UnDestoryedObjects.
			UnityEngine.Object.DontDestroyOnLoad(default_page);
			Main.UnDestoryedObjects.Add(default_page.gameObject);
			UnityEngine.Object.DontDestroyOnLoad(camera);
			Main.UnDestoryedObjects.Add(camera.gameObject);
			UnityEngine.Object.DontDestroyOnLoad(default_panle);
			Main.UnDestoryedObjects.Add(default_panle.gameObject);
		}
		
		/// <summary>
		/// Must run before RegisterFrame; fullScreenFrames is replaced by the list GUIFrameID
		/// returns.
		/// </summary>
		public void Start()
		{
			InitCarmera();

			fullScreenFrames.Clear();
			fullScreenFrames = GUIFrameID.RegisterFullScreenFrame(); //注册全屏 UIFrame

		}
		
		/// <summary>
		/// Destroying default_page removes every frame root parented under it; each frame then gets
		/// Shutdown and the collections are cleared.
		/// </summary>
		public void Shutdown()
		{	
			UnityEngine.GameObject.Destroy(default_page);
			foreach(GUIFrame frame in frameDic.Values)
			{
				frame.Shutdown();
			}

			frameDic.Clear();
			list_franmeDic.Clear();
			list_fun.Clear();
			showlist.Clear();
			eventlist.Clear();
			removelist.Clear();
			
		}
		
		/// <summary>
		/// Each queued event goes, in order, to the guide's FinishClickButton, the named handler,
		/// every receiver and ReceiveButtonEvent. Events queued during this loop are delivered in
		/// the same pass, because Count is re-read on each iteration.
		/// </summary>
		public void Update()
		{
			for(int i = 0;i < eventMsgNameList.Count;i++)
			{
				App.game.guideMgr.FinishClickButton(eventMsgNameList[i]);
				
				if (eventlist.ContainsKey(eventMsgNameList[i]))
				{
					eventlist[eventMsgNameList[i]](eventMsgList[i]);
				}
				
				for(int j=0,jCount=receivelist.Count;j<jCount;++j)
				{
					receivelist[j](eventMsgNameList[i],eventMsgList[i]);
				}
				
				App.game.guideMgr.ReceiveButtonEvent(eventMsgNameList[i]);
			}	
			
			eventMsgNameList.Clear();
			eventMsgList.Clear();
			// Deferred removals run after event dispatch, so handlers can still reach frames
			// queued for removal this frame.
			foreach(string id in removelist)
			{
				
				if (frameDic.ContainsKey(id))
				{
					
					
					CloseFrame(id);
					frameDic[id].UnRegisteEvents();
									
					App.game.resMgr.Destory(frameDic[id].Root);
					frameDic.Remove(id);
				}else{
					Debuger.Log("remove list contains a key which doesn't in frameDic : " + id);
				}
			}
			
			removelist.Clear();
			
			foreach(GUIFrame frame in frameDic.Values)
			{
				frame.Update();
			}
		}
		
		public void OnGUI()
		{
			foreach(GUIFrame frame in frameDic.Values)
			{
				frame.GUIUpdate();
			}	
		}
		
		/// <summary>
		/// Switches every BoxCollider, including inactive ones, on all frames except the guide,
		/// task-talk and skip-guide dialogs.
		/// </summary>
		public void EnableALlFrames(bool isEnable)
		{
			foreach(GUIFrame frame in frameDic.Values)
			{
				var _colliders = frame.Root.transform.GetComponentsInChildren<BoxCollider>(true);
                foreach (var _collider in _colliders)
                {
					//不取消以下对话框
					if (frame is GuideDialogFrame
						|| frame is TaskTalkFrame
						||frame is SkipGuideFrame)
					{
						continue;
					}
					_collider.enabled = isEnable;
				}
			}	
		}
		
		public void FixedUpdate()
		{
			foreach(GUIFrame frame in frameDic.Values)
			{
				frame.FixedUpdate();
			}
		}
		
		public void LateUpdate()
		{	
			foreach(GUIFrame frame in frameDic.Values)
			{
				frame.LateUpdate();
			}
		}

	}
}
