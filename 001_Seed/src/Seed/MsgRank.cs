/*
 * Sends the ranking requests (ranking list by type, own role lookup, ranking model) and passes
 * each reply to RankMgr or to the current RankSceneState. Each send opens the ConnectingFrame
 * overlay, serializes a protobuf message and sends it under an id combined from the ranking
 * command id and a sub-id. The matching reply handler deserializes NetMsg.Value and ends the
 * overlay. RankMgr.Instance.initFlag makes the first list reply register and show the ranking
 * frame once; later replies only refresh the data.
 */
using UnityEngine;
using System;
using ProtoBuf;

namespace Seed
{
    class MsgRank
    {
        public MsgRank()
        {
        }
        
        /// <summary>
        /// 发送排行榜列表协议（顶部的类型列表）
        /// </summary>
        public static void SendFindRankingByType(ranking.RankingType type)
        {
            ConnectingFrame.StartConnect(string.Empty);

            ranking.FindRankingByType msg = new ranking.FindRankingByType();
            msg.type = type;
            byte[] b = SysUtil.GetByteFromProtoBuf(msg);

            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)ranking.MsgId.CmdRankingId, (int)ranking.RankingSubId.SubFindRankingByType), b);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendFindRankingByType");
        }
        /// <summary>
        /// 回复排行榜列表协议（顶部的类型列表）
        /// </summary>
        public static void ResponseFindRankingByType(NetMsg msg)
        {
            ranking.FindRankingByTypeResponse res = SysUtil.DeserializeProtobuf<ranking.FindRankingByTypeResponse>(msg.Value);
            // initFlag is set as the frame is registered, so registering and showing happen only
            // on the first list reply; RankMgr.Instance must already exist here.
            if (!RankMgr.Instance.initFlag)
            {
                RankMgr.Instance.initFlag = true;
                RankFrame.Register();
                App.game.guiMgr.ShowFrame("Ranking", false);
            }

            RankMgr.Instance.ResponseRanking(res);

            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseFindRankingByType");
        }

        /// <summary>
        /// 发送查询角色协议
        /// </summary>
        public static void SendFindRole()
        {
            ConnectingFrame.StartConnect(string.Empty);

            ranking.FindRole msg = new ranking.FindRole();
            byte[] b = SysUtil.GetByteFromProtoBuf(msg);

            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)ranking.MsgId.CmdRankingId, (int)ranking.RankingSubId.SubFindRole), b);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendFindRole");
        }
        /// <summary>
        /// 回复查询角色协议
        /// </summary>
        public static void ResponseFindRole(NetMsg msg)
        {
            ranking.FindRoleResponse res = SysUtil.DeserializeProtobuf<ranking.FindRoleResponse>(msg.Value);

            // The role reply goes to the same RankMgr.ResponseRanking entry point as the list
            // reply, with a FindRoleResponse argument, and does not register or show the frame.
            RankMgr.Instance.ResponseRanking(res);

            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseFindRole");
        }

        /// <summary>
        /// 发送排行榜排名
        /// </summary>
        public static void SendRankingModel(ranking.RankingType type)
        {
            ConnectingFrame.StartConnect(string.Empty);
            // The current avatar is removed before the new model is requested. The requested type
            // is stored on RankingUIFrame so the UI knows which type is being shown.
            if (App.game.sceneMgr.State is RankSceneState)
            {
                var nowState = App.game.sceneMgr.State as RankSceneState;
                nowState.RemoveAvatar();
            }
            RankingUIFrame.Instance.nowType = type;

            ranking.RankingModel msg = new ranking.RankingModel();
            msg.type = type;
            byte[] b = SysUtil.GetByteFromProtoBuf(msg);

            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)ranking.MsgId.CmdRankingId, (int)ranking.RankingSubId.SubRankingModel), b);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendRankModel : " + type);
        }
        /// <summary>
        /// 回复排行榜排名
        /// </summary>
        public static void ResponseRankingModel(NetMsg msg)
        {
            ranking.RankingModelResponse res = SysUtil.DeserializeProtobuf<ranking.RankingModelResponse>(msg.Value);
            // The reply is applied only if the scene is still a RankSceneState; after a scene
            // change the data is dropped.
            if (App.game.sceneMgr.State is RankSceneState)
            {
                var nowState = App.game.sceneMgr.State as RankSceneState;
                nowState.InitData(res);
            }

            // The overlay started by SendRankingModel is closed here, whether or not the data
            // was applied.
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseRankingModel " + res.list.Count);
        }
    }
}
