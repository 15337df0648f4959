/*
 * Runs startup as a queue of SeedFlow steps. The head step has EnterFlow called once and then
 * WaitFlow polled every Update until it returns true; it is then removed and the next step is
 * entered. BigReset builds the full list, with the splash, resource download and platform steps
 * only in SDK builds, while Reset rebuilds only the login-through-enter-game steps. Both first
 * close the server connection, turn pinging off and set the socket's private key to an empty
 * string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Seed
{
    class GameStartFlow
    {
        #region Variable
        /// <summary>
        /// Pending steps, with index 0 as the active step. The flow objects are created once in
        /// Start and reused on every reset.
        /// </summary>
        private List<SeedFlow> gameStartFlows = new List<SeedFlow>();


        public LoginAccountServerFlow loginAccountServerFlow;
        public StartGameServerFlow startGameServerFlow;
        public LoginGameServerFlow loginGameServerFlow;
        public GetRoleFlow getRoleFlow;
        public EnterGameFlow enterGameFlow;
        public ResLoadFlow resLoadFlow;
        public SplashFlow splashFlow;
        public DownLoadResFlow downloadResFlow;
        public PlatformFlow platformFlow;
        public CGFlow cgFlow;
        public ProtocolFlow protocolFlow;

        public bool hasLogin;

        enum StartState
        {
            CheckDevic = 1,
        }
        #endregion
        #region Method
        private void InitGameServer()
        {
            NetMsgHandlerFact.BuildMsgHandlers(App.game.netMgr.NetMsgMgr);
            App.game.netMgr.ConnectServer(SysDef.GAME_SERVER_IP, SysDef.GAME_SERVER_PORT);
        }

        public void Start()
        {
            platformFlow = new PlatformFlow();
            resLoadFlow = new ResLoadFlow();
            loginAccountServerFlow = new LoginAccountServerFlow();
            startGameServerFlow = new StartGameServerFlow();
            loginGameServerFlow = new LoginGameServerFlow();
            getRoleFlow = new GetRoleFlow();
            enterGameFlow = new EnterGameFlow();
            cgFlow = new CGFlow();
            splashFlow = new SplashFlow();
            downloadResFlow = new DownLoadResFlow();
            protocolFlow = new ProtocolFlow();

            BigReset();
        }
        public void BigReset()
        {
            App.game.netMgr.CloseServer();
            gameStartFlows.Clear();

            //Application Start
            App.game.netMgr.canPing = false;
            App.game.netMgr.ServerSock.SetPrivateKey(string.Empty);

            if (PlatformDefine.IsSDK())
            {
                gameStartFlows.Add(splashFlow);
                gameStartFlows.Add(downloadResFlow);
            }
            gameStartFlows.Add(resLoadFlow);
            gameStartFlows.Add(cgFlow);
            gameStartFlows.Add(protocolFlow);
            if (PlatformDefine.IsSDK())
            {
                gameStartFlows.Add(platformFlow);
            }
            gameStartFlows.Add(loginAccountServerFlow);
            gameStartFlows.Add(startGameServerFlow);
            gameStartFlows.Add(loginGameServerFlow);
            gameStartFlows.Add(getRoleFlow);
            gameStartFlows.Add(enterGameFlow);
            // Only the first step is entered here; Update enters each later one as its predecessor
            // finishes.
            if (PlatformDefine.IsSDK())
            {
                splashFlow.EnterFlow();
            }
            else
            {
                resLoadFlow.EnterFlow();
            }
        }
        public void Reset()
        {
            App.game.netMgr.CloseServer();
            gameStartFlows.Clear();
            App.game.netMgr.canPing = false;
            App.game.netMgr.ServerSock.SetPrivateKey(string.Empty);
            gameStartFlows.Add(loginAccountServerFlow);
            gameStartFlows.Add(startGameServerFlow);
            gameStartFlows.Add(loginGameServerFlow);
            gameStartFlows.Add(getRoleFlow);
            gameStartFlows.Add(enterGameFlow);
            // Login restarts at the account server step; after it, the login and guide state are
            // cleared and the help dictionary emptied.
            loginAccountServerFlow.EnterFlow();

            hasLogin = false;
            App.game.guideMgr.enterTalk = false;
            HelpMgr.Instance.clearDictionary();
        }
        public void Update()
        {
            if (gameStartFlows.Count <= 0)
            {
                return;
            }
            // At most one step finishes per Update call. A step that is done at once, such as
            // CGFlow, still takes one frame.
            bool isfinish = gameStartFlows[0].WaitFlow();
            if (isfinish)
            {
                gameStartFlows.RemoveAt(0);
                if (gameStartFlows.Count > 0)
                {
                    gameStartFlows[0].EnterFlow();
                }
            }
        }

        /// <summary>
        /// Only the head step receives this signal. If it arrives while another step is at the
        /// head, EnterGameFlow never sees it.
        /// </summary>
        public void LoadDataOver()
        {
            if (gameStartFlows.Count <= 0)
            {
                return;
            }
            gameStartFlows[0].LoadDataOverFlow();
        }
        #endregion
    }
}
