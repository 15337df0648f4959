using System.Collections.Generic;

namespace Seed
{
    /// <summary>
    /// Handlers of the novice package, message group 18: the guide steps a role has completed,
    /// which GuideMgr keeps in ComplatedGuide.
    /// </summary>
    internal class MsgGuide
    {
        public static void SendCompleteGuide(List<int> guideIds)
        {
            novice.CompleteNovice request = new novice.CompleteNovice();
            request.novice_list.AddRange(guideIds);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(Packages.Novice, Messages.NoviceCompleteNovice), SysUtil.GetByteFromProtoBuf(request));
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendCompleteGuide " + guideIds.Count);
        }

        /// <summary>
        /// GM command: every step of the guide table counts as completed, here and on the server.
        /// </summary>
        public static void SendSkipAllGuide()
        {
            List<int> guideIds = new List<int>();
            for (int i = 1, count = s_guide_info.GetDataCount(); i <= count; ++i)
            {
                guideIds.Add(i);
                if (!App.game.guideMgr.ComplatedGuide.ContainsKey(i))
                {
                    App.game.guideMgr.ComplatedGuide.Add(i, i);
                }
            }
            SendCompleteGuide(guideIds);
        }

        /// <summary>
        /// Replaces the completed steps with the server's list, as entering the game does.
        /// </summary>
        public static void ResponseFindGuide(NetMsg msg)
        {
            novice.FindRoleNoviceResponse response = SysUtil.DeserializeProtobuf<novice.FindRoleNoviceResponse>(msg.Value);
            App.game.guideMgr.ComplatedGuide.Clear();
            foreach (int id in response.novice_list)
            {
                App.game.guideMgr.ComplatedGuide[id] = id;
            }
            Debuger.Log("ResponseFindGuide");
        }

        public static void ResponseCompleteGuide(NetMsg msg)
        {
            Debuger.Log("ResponseCompleteGuide");
        }
    }
}
