/*
 * Sends title requests (list, enable, disable) and handles their replies plus the server's title
 * sync. Each send opens the ConnectingFrame overlay and sends a protobuf message under an id
 * combined from the title command id and a sub-id. Each reply deserializes NetMsg.Value, updates
 * ProfileFrame and ends the overlay. ResponseSync keeps App.game.localUserData.titleId in step
 * with titles lost and gained.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace Seed
{
	class MsgRoleTitle
	{
		public MsgRoleTitle()
		{

		}
		
		/// <summary>
		/// 发送个人称号列表
		/// </summary>
		public static void SendList()
		{
            ConnectingFrame.StartConnect(string.Empty);

			title.List msg = new title.List();
			byte[] b = SysUtil.GetByteFromProtoBuf(msg);

			NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)title.MsgId.CmdTitleId, (int)title.TitleSubId.SubList), b);
			App.game.netMgr.SendMsg(netMsg);
			Debuger.Log("SendList");
		}
		/// <summary>
		/// 处理个人称号列表
		/// </summary>
		public static void ResponseList(NetMsg msg)
		{
			title.ListResponse res = SysUtil.DeserializeProtobuf<title.ListResponse>(msg.Value);

			ProfileFrame.Instance.ShowMyTitle(res);

			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseList");
		}

		/// <summary>
		/// 发送使用称号
		/// </summary>
		public static void SendEnable(int id)
		{
            ConnectingFrame.StartConnect(string.Empty);

			title.Enable msg = new title.Enable();
            msg.title_id = id;

			byte[] b = SysUtil.GetByteFromProtoBuf(msg);

			NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)title.MsgId.CmdTitleId, (int)title.TitleSubId.SubEnable), b);
			App.game.netMgr.SendMsg(netMsg);
			Debuger.Log("SendEnable");
		}
		/// <summary>
		/// 处理使用称号
		/// </summary>
		public static void ResponseEnable(NetMsg msg)
		{
			title.EnableResponse res = SysUtil.DeserializeProtobuf<title.EnableResponse>(msg.Value);

            // A failed enable goes to TitleOverdue, which shows a tip and requests the list again
            // so ProfileFrame is redrawn through ResponseList.
            if (res.success)
            {
                ProfileFrame.Instance.myTitleState(true);
            }
            else
            {
                TitleOverdue();
            }

			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseEnable");
		}

		/// <summary>
		/// 发送禁用称号
		/// </summary>
		public static void SendDisable()
		{
            ConnectingFrame.StartConnect(string.Empty);

            title.Disable msg = new title.Disable();
            byte[] b = SysUtil.GetByteFromProtoBuf(msg);

			NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)title.MsgId.CmdTitleId, (int)title.TitleSubId.SubDisable), b);
			App.game.netMgr.SendMsg(netMsg);
			Debuger.Log("SendDisable");
		}
		/// <summary>
		/// 处理禁用称号
		/// </summary>
		public static void ResponseDisable(NetMsg msg)
		{
			title.DisableResponse res = SysUtil.DeserializeProtobuf<title.DisableResponse>(msg.Value);

            // The disable reply is not checked for success; the profile is always switched to the
            // no-title state.
            ProfileFrame.Instance.myTitleState(false);

			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseDisable");
		}

		/// <summary>
		/// 处理称号同步
		/// </summary>
		public static void ResponseSync(NetMsg msg)
		{
			title.Sync res = SysUtil.DeserializeProtobuf<title.Sync>(msg.Value);

			// Loss is handled before gain, so when one sync carries both, the gained title ends up
			// in titleId; losing a title that is not the one worn changes nothing.
			if (res.lose_title_id == App.game.localUserData.titleId)
			{
				App.game.localUserData.titleId = 0;
                ActorBloodFrame.Instance.DeleteTitle(App.game.localUserData.UserID);
			}
			// A zero get_title_id means no new title. The id is stored even when the player object
			// is absent, but it is drawn only when the object exists.
			if (res.get_title_id != 0)
			{
				App.game.localUserData.titleId = res.get_title_id;

				PlayerObject playerObj = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
				if (playerObj != null)
				{
					playerObj.AddTitle(App.game.localUserData.titleId, true);
				}
			}
		
			Debuger.Log("ResponseSync");
		}

        /// <summary>
        /// 称号过期处理
        /// </summary>
        private static void TitleOverdue()
        {
            // Called only from the failed-enable path in ResponseEnable.
            ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700426));
            SendList();
        }
	}
}
