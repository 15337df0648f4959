/*
 * Routes incoming messages to callbacks registered by message id. RecvMsg drops unknown ids before
 * queuing, and Update dispatches everything queued.
 */
using System.Collections;
using System.Collections.Generic;

namespace Seed {
	internal class NetMsgMgr {
        //消息处理回调
        public delegate  void HandleCallback(NetMsg msg); 

        //消息队列
        private Queue<NetMsg> msgQueue = new Queue<NetMsg>();
        //消息处理映射
        private Dictionary<int, HandleCallback> handlerMap = new Dictionary<int, HandleCallback>();
		
		public NetMsgMgr () {}
		
        /// <summary>
        /// reset msgmgr
        /// </summary>
		public void Release () {
		}
		
        /// <summary>
        /// 每帧调用
        /// </summary>
		public void Update () {
			HandleMsg ();
		}
		
        /// <summary>
        /// 注册消息处理回调
        /// </summary>
		public void RegisterMsgHandleCallback (int op, HandleCallback handler) {
			// The first callback for an id wins; duplicates and nulls are only logged.
			if (handlerMap.ContainsKey (op)) {
				Debuger.LogWarning ("duplicate msg handler register: " + op);
				return;
			}
			
			if (handler == null) {
				Debuger.LogWarning ("msg handler is null: " + op);
				return;
			}
			
			handlerMap.Add (op, handler);
		}
		
		public void RecvMsg (NetMsg msg) {
			// Unregistered ids are rejected here, so the queue holds only ids that had a handler
			// when they arrived.
			if (!handlerMap.ContainsKey (msg.ID)) {
				Debuger.LogWarning ("unknown msg: " + msg.ID);
                return;
			} 
			msgQueue.Enqueue (msg);
		}
		
        /// <summary>
        /// 处理消息
        /// </summary>
		private void HandleMsg () {
			// Loops until the queue is empty, so a message enqueued by a handler during dispatch
			// is also handled in the same Update.
			while (true) {
				if (msgQueue.Count <= 0) {
					break;
				}
			
				NetMsg msg = msgQueue.Dequeue ();
				if (!handlerMap.ContainsKey (msg.ID)) {
					Debuger.LogWarning ("unknown msg: " + msg.ID);
					continue;
				}
			
				HandleCallback handler = handlerMap [msg.ID];
				if (handler != null) {
					handler (msg);
				}
			}
		}
	}
}
