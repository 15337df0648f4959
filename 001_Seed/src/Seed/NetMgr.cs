/*
 * Owns the server socket and the two dispatch managers and runs the network work once per frame.
 * Start registers the socket error handler and builds the message handlers. Update checks socket
 * exceptions and then socket errors, and pings only when there is no error. It then moves every
 * received message into NetMsgMgr, dispatches them, and shows a pending disconnect message at most
 * once.
 */
using System.Net.Sockets;

namespace Seed{
	internal class NetMgr {
		public delegate void SockErrorHandler(SocketError error, string ip, int port);
		
		private string connectedAddr;
		private int connectedPort;

		private StreamSock serverSock = new StreamSock ();

		private NetMsgMgr msgMgr = new NetMsgMgr ();
		private NetErrorMsgMgr errorMsgMgr = new NetErrorMsgMgr ();

		private bool isTimeOut;

		public bool ServerConnected {
			get { return serverSock.Connected; }
		}

		public StreamSock ServerSock {
			get { return serverSock; }
		}

		public NetMsgMgr NetMsgMgr {
			get { return msgMgr; }
		}

		public string ConnectedAddr {
			get { return connectedAddr; }
		}

		public int ConnectedPort {
			get { return connectedPort; }
		}

		public bool IsTimeOut {
			get { return isTimeOut; }
		}

		private event SockErrorHandler errorEvent;
        bool isConnect = false;
		public bool canPing = false;
		
		public NetMgr () {
		}

		public void Start () {
			errorMsgMgr.Start (msgMgr);
			RegisterErrorHandler (new SockErrorHandler (SockError.SockeErrorHandler));

            NetMsgHandlerFact.BuildMsgHandlers(App.game.netMgr.NetMsgMgr);
        }

		public void Shutdown () {
			CloseServer ();
			msgMgr.Release ();
			errorMsgMgr.Shutdown ();
			// Delegate removal matches by target and method, so a new delegate for the same static
			// method removes the one added in Start.
			UnregisterErrorHandler (new SockErrorHandler (SockError.SockeErrorHandler));
		}

        bool disconnect = false;
        bool disconnect_display = false;
		public void Update () {            

			HandleExcept ();
			HandleSockError ();
			RecvMsg ();
			HandleMsg ();

            // Shown once per change of DisconnectSocket to true; the display flag is cleared here,
            // so later frames do nothing until the value changes again.
            if (disconnect && disconnect_display)
            {
                disconnect_display = false;
                DisconnectFrame.ShowMessage(string.Empty, false);
            }


		}

        public bool DisconnectSocket
        {
            set
            {
                // Only an actual change raises disconnect_display. Setting true twice shows the
                // message once, and setting false then true shows it again.
                if (value == disconnect)
                {
                    return;
                }
                disconnect = value;
                disconnect_display = true;
            }
        }

		/// <summary>
		/// Saves the connection info.
		/// to reconnect
		/// </summary>
		private void SaveConnectionInfo (string addr, int port) {
			connectedAddr = addr;
			connectedPort = port;
		}


		public void ConnectServer (string addr, int port) {
			Debuger.Log ("connect server: " + addr + ":" + port);
			serverSock.Connect (addr, port);
			SaveConnectionInfo (addr, port);
            // Pinging requires isConnect; the sandbox variant leaves it unchanged.
            isConnect = true;

            DisconnectSocket = false;
		}

        public void ConnectServerBySandbox(string addr, int port, int sandBoxPort)
        {
            serverSock.Connect(addr, port);
            SaveConnectionInfo(addr, port);            
        }

		
		public void CloseServer () {
			serverSock.Close ();
            isConnect = false;
		}

		public void RegisterErrorHandler (SockErrorHandler handler) {
			if (handler == null) {
				return;
			}
			
			// A multicast event, so a handler registered twice is invoked twice per error.
			errorEvent += handler;
		}
		
		public void UnregisterErrorHandler (SockErrorHandler handler) {
			if (handler == null) {
				return;
			}
			
			errorEvent -= handler;
		}

		public void SendMsg (int id, byte[] buf) {
			SendMsg (new NetMsg (id, buf));
		}
		
		public void SendMsg (NetMsg msg) {
			if (msg == null) {
				Debuger.LogError ("msg is null");
				return;
			}
			
			serverSock.Send (msg);
		}

		private void RecvMsg () {
			// Drains every message the socket has buffered this frame; GetMsg returning null ends
			// the loop.
			while (true) {
				NetMsg msg = serverSock.GetMsg ();
				if (msg == null) {
					break;
				}
			    msgMgr.RecvMsg (msg);
			}
		}

		private void HandleMsg () {
			msgMgr.Update ();
		}

		private void HandleSockError () {
			SocketError err = serverSock.GetSockErrorCode ();
			// On an error, handlers are invoked with the socket's current IP and port, and the
			// ping step is skipped for this frame.
			if (err != SocketError.Success) {
				Debuger.LogError ("handle sock error: " + err);
				if (errorEvent != null) {
					errorEvent (err, serverSock.IP, serverSock.Port);
				}
				return;
			}
			PingCheck ();
		}

		public void HandlerSockError (SocketError error) {
			if (errorEvent != null) {
				errorEvent (error, serverSock.IP, serverSock.Port);
			}
		}

		private void HandleExcept () {
			SocketException except = serverSock.GetSockExcept ();
			if (except == null) {
				return;
			}
			
			// An ErrorCode of 0 is ignored. Other codes are cast to SocketError so the same
			// handlers serve both paths.
			if (except.ErrorCode != 0) {
				Debuger.LogError ("sock err in exception: " + except.ErrorCode);
				if (errorEvent != null) {
					errorEvent ((SocketError)except.ErrorCode, serverSock.IP, serverSock.Port);
				} else {
					Debuger.LogError (except);
				}
			}
		}


		private void PingCheck () {

            //如果正在显示disconnect;就不发PING包了;
            if (DisconnectFrame.Instance != null)
            {
                return;
            }


            if (!isConnect || !canPing)
            {
                return;
            }


            // Ping cycle: WaitPingTime counts down while no ping is outstanding. When it reaches
            // 0, a Ping with is_response false is sent under id MsgIdSplice(0, 0) and IsPingTime
            // is set. PingTime then accumulates frame time; after more than 60 s the state resets
            // and a disconnect message is shown.
            if (SockError.WaitPingTime <= 0f && !SockError.IsPingTime) {
				shared.Ping ping = new shared.Ping ();
				ping.is_response = false;
				byte[] buf = SysUtil.GetByteFromProtoBuf (ping);
				NetMsg msg = new NetMsg (SysUtil.MsgIdSplice (0, 0), buf);
				SendMsg (msg);
				SockError.IsPingTime = true;
			}

			if (SockError.IsPingTime) {
				SockError.PingTime += UnityEngine.Time.deltaTime;
				if (SockError.PingTime > 60F) {
					SockError.IsPingTime = false;
					SockError.PingTime = 0F;
                    //意为掉线吧
                    DisconnectFrame.ShowMessage(string.Empty, false);
				}
			} else {
				SockError.WaitPingTime -= UnityEngine.Time.deltaTime;
			}
		}
	}
}
