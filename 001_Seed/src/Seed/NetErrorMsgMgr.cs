/*
 * Queues error messages and dispatches them to handlers registered by error id, draining the whole
 * queue on every Update. Each id keeps the first handler registered for it.
 */
using System.Collections;
using System.Collections.Generic;

namespace Seed {
	internal class NetErrorMsgMgr {
		public delegate  void ErrorHandler(NetErrorMsg msg); 
		private Queue<NetErrorMsg> msgQueue = new Queue<NetErrorMsg>();
		private Dictionary<int, ErrorHandler> handlerMap = new Dictionary<int, ErrorHandler>();

		public NetErrorMsgMgr () {
		}

		public void Start (NetMsgMgr msgMgr) {
		}

		public void Shutdown () {
		}


		public void Update () {
			HandleErr ();
		}
        /// <summary>
        /// Registers the error handler.
        /// </summary>
		public void RegisterErrorHandler (int err ,ErrorHandler handler) {
			// The first registration wins; a duplicate or null handler is logged and ignored.
			if (handlerMap.ContainsKey (err)) {
				Debuger.LogWarning ("duplicate err handler: " + err);
				return;
			}
			
			if (handler == null) {
				Debuger.LogWarning ("msg handler is null: " + err);
				return;
			}
			
			handlerMap.Add (err, handler);
		}
        /// <summary>
        /// Raises the error event.
        /// </summary>
        /// <param name="msg">Message.</param>
		private void OnRecvErr (NetMsg msg) {
			NetErrorMsg errMsg = new NetErrorMsg ();
			msgQueue.Enqueue (errMsg);
		}

		private void HandleErr () {
			while (true) {
				if (msgQueue.Count <= 0) {
					break;
				}
				
				NetErrorMsg msg = msgQueue.Dequeue ();
				// Messages with no handler are logged and dropped rather than kept for later.
				if (!handlerMap.ContainsKey (msg.ID)) {
					Debuger.LogWarning ("unknown err msg: " + msg.ID);
					continue;
				}
				
				ErrorHandler handler = handlerMap [msg.ID];
				if (handler != null) {
					handler (msg);
				}
			}
		}

	}
}
