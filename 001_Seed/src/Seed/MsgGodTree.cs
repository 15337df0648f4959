namespace Seed
{
    /// <summary>
    /// Send and receive handlers for the homeland tree, message group 38: visiting a tree,
    /// blessing it and harvesting it.
    /// </summary>
    internal class MsgGodTree
    {
        static void Send(ProtoBuf.IExtensible body, int index)
        {
            ConnectingFrame.StartConnect(string.Empty);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(Packages.Homeland, index), SysUtil.GetByteFromProtoBuf(body));
            App.game.netMgr.SendMsg(netMsg);
        }

        public static void SendTreePage(long roleId)
        {
            homeland.TreePage request = new homeland.TreePage();
            request.role_id = roleId;
            Send(request, Messages.HomelandTreePage);
            Debuger.Log("SendTreePage " + roleId);
        }
        public static void ResponseTreePage(NetMsg msg)
        {
            homeland.TreePageResponse response = SysUtil.DeserializeProtobuf<homeland.TreePageResponse>(msg.Value);
            if (GodTreeFrame.Instance == null)
            {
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
            homeland.TreeBless request = new homeland.TreeBless();
            request.role_id = roleId;
            Send(request, Messages.HomelandTreeBless);
            Debuger.Log("SendBless " + roleId);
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

        public static void SendAcquire()
        {
            Send(new homeland.TreeAcquire(), Messages.HomelandTreeAcquire);
            Debuger.Log("SendAcquire");
        }
        public static void ResponseAcquire(NetMsg msg)
        {
            if (GodTreeFrame.Instance != null)
            {
                GodTreeFrame.Instance.Harvest();
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseAcquire");
        }
    }
}
