/*
 * Holds one instance of every manager, builds them all in the constructor and starts them in a
 * fixed order in Start. It then forwards the per-frame Update, FixedUpdate, LateUpdate and OnGUI
 * calls to a subset of them. Those forwarders and Pause check for null because ShutDown sets most
 * fields to null after shutting each manager down. ReStart tears down persistent objects, cached
 * data and loaded asset bundles, then reloads the first scene. Pause saves data first and then
 * passes the flag on.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// 单机游戏入口
    /// </summary>
    class Game
    {
        #region 常用物件
        public GameObject mainCamera;
        #endregion

        #region 通用管理器
        public InputMgr inputMgr;
        public DataBaseMgr dataBaseMgr;
        public ResMgr resMgr;
        public LogicMgr logicMgr;
        public GUIMgr guiMgr;
        public NetMgr netMgr;
        public LuaMgr luaMgr;
        public GameStartFlow gameStartFlow;
        public SceneMgr sceneMgr;
        public EndFlow endFlow;
        public LocalUserData localUserData;
        public MultiLangMgr multiLangMgr;
        public GuideMgr guideMgr;
        public TimeMgr timeMgr;
        public LocalPushMgr localPushMgr;
        public AssetManager assetManager;
        public SimulationMgr simulationMgr;
        public SafeMgr safeMgr;
        #endregion

        public Game()
        {
            // Asks Unity to render at 32 frames per second; it is set in the constructor, before
            // any manager object exists.
            Application.targetFrameRate = 32;
            // Every manager field is assigned here, which is why Start can call each one without
            // the null checks that the per-frame methods use.
            dataBaseMgr = new DataBaseMgr();
            resMgr = new ResMgr();
            inputMgr = new InputMgr();
            netMgr = new NetMgr();
            sceneMgr = new SceneMgr();
            logicMgr = new LogicMgr();
            guiMgr = new GUIMgr();
            localUserData = new LocalUserData();
            multiLangMgr = new MultiLangMgr();
            luaMgr = new LuaMgr();
            gameStartFlow = new GameStartFlow();
            endFlow = new EndFlow();
            guideMgr = new GuideMgr();
            timeMgr = new TimeMgr();
            localPushMgr = new LocalPushMgr();
            assetManager = new AssetManager();
            simulationMgr = new SimulationMgr();
            safeMgr = new SafeMgr();
        }

        public void Start()
        {
            // Runs before any manager's Start, so whatever it sets is already in place when the
            // managers start.
            Debuger.JudgeDebug();

            // Managers start in exactly this order, so a manager that relies on another during its
            // Start must come after it in this list.
            dataBaseMgr.Start();
            resMgr.Start();
            netMgr.Start();
            inputMgr.Start();
            sceneMgr.Start();
            logicMgr.Start();
            guiMgr.Start();
            localUserData.Start();
            multiLangMgr.Start();
            luaMgr.Start();
            gameStartFlow.Start();
            guideMgr.Start();
            timeMgr.Start();
            localPushMgr.Start();
            assetManager.Start();
            simulationMgr.Start();
            safeMgr.Start();
            //统计：开始调用统计
            PrintPointLogic.Instance.PrintPoint(1);
        }

        /// <summary>
        /// 断线重连时整体零时重启（主要的对象都不会被Destory，必须手动删除之）
        /// </summary>
        public void ReStart()
        {
            // The count is read once, and entries that compare equal to null are skipped; in Unity
            // that includes objects that were already destroyed.
            for (int i = 0, imax = Main.UnDestoryedObjects.Count; i < imax; ++i)
            {
                if (Main.UnDestoryedObjects[i] != null)
                {
                    GameObject.Destroy(Main.UnDestoryedObjects[i]);
                }
            }
            // Emptied after the loop so the list does not keep references to destroyed objects
            // into the reloaded scene.
            Main.UnDestoryedObjects.Clear();
            // Cleared alongside the persistent objects so the reloaded game starts with an empty
            // config.
            SysDef.Config.Clear();
            //清理缓存
            Caching.CleanCache();

            //释放所有的Asset Bundle(不清理的话会抛出错误【assetbundle already loaded】)
            Object[] abObjects = GameObject.FindObjectsOfType(typeof(AssetBundle));
            // Unload(true) also unloads every asset loaded from each bundle, so nothing from the
            // old session survives the reload.
            foreach (AssetBundle ab in abObjects)
            {
                ab.Unload(true);
            }

            // Destroy is deferred to the end of the frame; LoadLevel(0) then reloads the first
            // scene in the build list, which starts the game from scratch.
            GameObject.Destroy(Main.Instance.gameObject);
            Application.LoadLevel(0);
        }

        // Update is called once per frame
        public void Update()
        {
            // Each call is guarded because ShutDown nulls most of these fields, and the per-frame
            // calls can still arrive afterwards.
            if (dataBaseMgr != null) dataBaseMgr.Update();
            if (resMgr != null) resMgr.Update();
            if (netMgr != null) netMgr.Update();
            if (inputMgr != null) inputMgr.Update();
            if (sceneMgr != null) sceneMgr.Update();
            if (logicMgr != null) logicMgr.Update();
            if (guiMgr != null) guiMgr.Update();
            if (gameStartFlow != null) gameStartFlow.Update();
            if (multiLangMgr != null) multiLangMgr.Update();
            if (guideMgr != null) guideMgr.Update();
            if (timeMgr != null) timeMgr.Update();
            if (localPushMgr != null) localPushMgr.Update();
            if (assetManager != null) assetManager.Update();
            if (simulationMgr != null) simulationMgr.Update();
            if (safeMgr != null) safeMgr.Update();
        }

        /// <summary>
        /// Only the scene and GUI managers receive the fixed-timestep call.
        /// </summary>
        public void FixedUpdate()
        {
            if (sceneMgr != null) sceneMgr.FixedUpdate();
            if (guiMgr != null) guiMgr.FixedUpdate();
        }

        // LateUpdate is called once per frame
        public void LateUpdate()
        {
            if (sceneMgr != null) sceneMgr.LateUpdate();
            if (guiMgr != null) guiMgr.LateUpdate();
        }

        /// <summary>
        /// GUI drawing runs first, then logic, then simulation, so later calls draw over earlier
        /// ones within the same OnGUI pass.
        /// </summary>
        public void OnGUI()
        {
            if (guiMgr != null) guiMgr.OnGUI();
            if (logicMgr != null) logicMgr.OnGUI();
            if (simulationMgr != null) simulationMgr.OnGUI();
        }

        /// <summary>
        /// Each manager is shut down at most once: most fields are set to null right after their
        /// Shutdown call, which makes repeated calls and the per-frame forwarders skip them.
        /// </summary>
        public void ShutDown()
        {
            if (endFlow != null)
            {
                endFlow.Shutdown();
                endFlow = null;
            }
            if (sceneMgr != null)
            {
                sceneMgr.ShutDown();
                sceneMgr = null;
            }
            if (logicMgr != null)
            {
                logicMgr.Shutdown();
            }
            if (guiMgr != null)
            {
                guiMgr.Shutdown();
            }
            if (inputMgr != null)
            {
                inputMgr.Shutdown();
                inputMgr = null;
            }
            if (netMgr != null)
            {
                netMgr.Shutdown();
                netMgr = null;
            }
            if (resMgr != null)
            {
                resMgr.ShutDown();
                resMgr = null;
            }
            if (dataBaseMgr != null)
            {
                dataBaseMgr.Shutdown();
                dataBaseMgr = null;
            }
            if (multiLangMgr != null)
            {
                multiLangMgr.Shutdown();
                multiLangMgr = null;
            }
            if (guideMgr != null)
            {
                guideMgr.Shutdown();
                guideMgr = null;
            }
            if (timeMgr != null)
            {
                timeMgr.Shutdown();
                timeMgr = null;
            }
            if (localPushMgr != null)
            {
                localPushMgr.Shutdown();
                localPushMgr = null;
            }
            if (simulationMgr != null)
            {
                simulationMgr.Shutdown();
                simulationMgr = null;
            }
            if (safeMgr != null)
            {
                safeMgr.Shutdown();
                safeMgr = null;
            }
        }

        /// <summary>
        /// 暂停
        /// </summary>
        public void Pause(bool flag)
        {
            //暂停的时候存一下数据
            if (dataBaseMgr != null) dataBaseMgr.SaveAllData();
            // Data is saved on every pause call, but the pause message is sent only after login
            // and while the network manager still exists.
            if (netMgr != null && gameStartFlow != null && gameStartFlow.hasLogin)
            {
                //发生暂停事件
                MsgShared.SendPressHome(flag);
            } 
            if (timeMgr != null)
            {
                timeMgr.Pause(flag);
            }
            if (localPushMgr != null)
            {
                localPushMgr.Pause(flag);
            }
            if (simulationMgr != null)
            {
                simulationMgr.Pause(flag);
            }
            if (safeMgr != null)
            {
                safeMgr.Pause(flag);
            }
        }
    }
}
