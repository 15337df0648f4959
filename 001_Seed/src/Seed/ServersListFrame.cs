/*
 * Shows servers in the recommended and full-list sections of the ServersList UI and reports the
 * chosen one. The code that opens the frame assigns selectServerCallBack. A selection message is
 * parsed as an int and passed to that callback. Close hides and unregisters the frame.
 */
namespace Seed
{
    class ServersListFrame : GUIFrame
    {
        public static ServersListFrame Instance = null; //单例
        public delegate void SelectServerCallBack(int index);

        public SelectServerCallBack selectServerCallBack;
        /**
         * 服务器列表
         */
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("ServersList_Close", ServersList_Close);
            App.game.guiMgr.RegisterEvent("ServersList_Select", ServersList_Select);
            // The close event is keyed under this frame's own name, "ServersList".
            App.game.guiMgr.RegisterCloseEvent("ServersList", ServersList_Close);
          
        }
        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("ServersList_Close");
            App.game.guiMgr.UnRegisterEvent("ServersList_Select");
            App.game.guiMgr.UnRegisterCloseEvent("ServersList");
        }
        void ServersList_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("ServersList");
            App.game.guiMgr.UnRegisterFrame("ServersList");
        }

        private void ServersList_Select(string msg)
        {

            string serverId = msg;
            if (string.IsNullOrEmpty(serverId)) return;
            // selectServerCallBack is called without a null check, so it must be set before any
            // selection arrives. A non-numeric message makes int.Parse throw. The log line runs
            // only after the callback returns.
            selectServerCallBack(int.Parse(msg));
            Debuger.Log("ServersList_Select : " + serverId);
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
        /// Adds to the recommended section. AddNormalServer adds to the full list.
        /// </summary>
        public void AddRecommendServer(string serverID,string name)
        {
            ServersList.Instance.RecommendedServers.AddServer(serverID, name);
        }

        public void AddNormalServer(string serverID,string name)
        {
            ServersList.Instance.WholeServers.AddServer(serverID, name);
        }
    }
}
