/*
 * Each tree action is a pair of methods. A Send method shows the connecting indicator, serialises
 * a request and sends it under group 38. A Response method applies the reply to GodTreeFrame and
 * ends the indicator. Only the page reply opens the frame when it is absent. Bless and harvest
 * replies skip the UI if the frame is closed, but they still end the indicator, so each
 * StartConnect is matched by an EndConnect.
 */
namespace Seed
{
    /// <summary>
    /// Send and receive handlers for the homeland tree, message group 38: visiting a tree,
    /// blessing it and harvesting it.
    /// </summary>
    internal class MsgGodTree
    {
        public static void SendTreePage(long roleId)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendTreePage " + roleId);
            homeland.TreePage request = new homeland.TreePage();
            request.role_id = roleId;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(request);
            // The page, bless and acquire requests use sub-ids 7, 9 and 11 within group 38.
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(38, 7), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void ResponseTreePage(NetMsg msg)
        {
            homeland.TreePageResponse response = SysUtil.DeserializeProtobuf<homeland.TreePageResponse>(msg.Value);
            if (GodTreeFrame.Instance == null)
            {
                // The frame is registered and shown first, so that SetInfo has a frame to fill
                // even when the page is opened from elsewhere.
                GodTreeFrame.Register();
                App.game.guiMgr.ShowFrame("GodTree", false);
            }
            GodTreeFrame.Instance.SetInfo(response);
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseTreePage");
        }

        /// <summary>
        /// roleId is the owner of the tree being blessed, taken from the bless button's tag.
        /// </summary>
        public static void SendBless(long roleId)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendBless " + roleId);
            homeland.TreeBless request = new homeland.TreeBless();
            request.role_id = roleId;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(request);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(38, 9), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void ResponseBless(NetMsg msg)
        {
            homeland.TreeBlessResponse response = SysUtil.DeserializeProtobuf<homeland.TreeBlessResponse>(msg.Value);
            if (GodTreeFrame.Instance != null)
            {
                GodTreeFrame.Instance.Bless(response);
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseBless");
        }

        /// <summary>
        /// The request carries no fields, unlike the page and bless requests, which name a role.
        /// </summary>
        public static void SendAcquire()
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendAcquire");
            byte[] bytes = SysUtil.GetByteFromProtoBuf(new homeland.TreeAcquire());
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(38, 11), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void ResponseAcquire(NetMsg msg)
        {
            // The body of the harvest reply is never read; its arrival alone triggers Harvest.
            if (GodTreeFrame.Instance != null)
            {
                GodTreeFrame.Instance.Harvest();
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseAcquire");
        }
    }
}
