/*
 * Drives the client side of the constellation features: loading constellation data, upgrading and
 * lighting stars, viewing and performing diligence, activating a constellation type and claiming
 * orange-star rewards. Each send method first opens the connecting overlay with
 * ConnectingFrame.StartConnect, then serializes a words protobuf request under a message id
 * spliced from 22 and a command number. The matching response deserializes the reply, hands it to
 * ConstellationMgr.Instance, and closes the overlay with ConnectingFrame.EndConnect, so the
 * overlay stays up until the reply arrives. The only shared state is diligenceHost, which is set
 * when a diligence request is sent and read back when its response arrives.
 */
namespace Seed {
using UnityEngine;
using System.Collections.Generic;
using words;
using Random=UnityEngine.Random;

internal class MsgConstellation {

    /// <summary>
    /// Holds the host type from the most recent SendDiligence and is 0 before any send.
    /// ResponseDiligence tags its reply with this value, so a reply always gets whatever host type
    /// was sent last.
    /// </summary>
    private static int diligenceHost = 0;

    /// <summary>
    /// 【星象】【3】client to server
    /// </summary>
    public static void SendFindWords()
	{
		// The overlay opened here is closed only by EndConnect in ResponseFindWords.
		ConnectingFrame.StartConnect(string.Empty);
        //客户端向服务器发送找到当前星象信息请求
        FindWords FW = new FindWords();
        byte[] bt = SysUtil.GetByteFromProtoBuf(FW);
        NetMsg ns = new NetMsg(SysUtil.MsgIdSplice(22,3),bt);
        App.game.netMgr.SendMsg(ns);
        Debuger.Log("SendFindWords");
    }
    /// <summary>
    /// 【星象】【3】server to client
    /// </summary>
    public static void ResponseFindWords(NetMsg msg)
	{
		FindWordsResponse FWR=SysUtil.DeserializeProtobuf<FindWordsResponse> (msg.Value);
        // The frame is registered and shown before ConstellationMgr is initialized with the
        // response data. The overlay closes only after both steps.
        ConstellationFrame.Register ();
        App.game.guiMgr.ShowFrame("Constellation",false);
        ConstellationMgr.Instance.Init(FWR);
        ConnectingFrame.EndConnect();
        Debuger.Log("ResponseFindWords");
    }

    /// <summary>
    /// 【星象】【5】client to server 升级星象
    /// </summary>
    /// <param name="starId"></param>
    /// <param name="locktype"></param>
    /// <param name="isGold"></param>
    public static void SendGrowthSoul(int starId, List<int> locktype, bool isGold)
    {
        ConnectingFrame.StartConnect(string.Empty);
        GrowthSoul cl = new GrowthSoul();
        cl.word_id = starId;

        // Lock types are copied into the repeated lock_type field in list order; an empty list
        // sends none.
        for (int i = 0; i < locktype.Count; i++)
        {
            cl.lock_type.Add(locktype[i]);
        }
        cl.is_gold = isGold;

        byte[] bt = SysUtil.GetByteFromProtoBuf(cl);
        NetMsg ns = new NetMsg(SysUtil.MsgIdSplice(22, 5), bt);
        App.game.netMgr.SendMsg(ns);
        Debuger.Log("SendGrowthSoul");
    }
    /// <summary>
    /// 【星象】【5】server to client 升级星象
    /// </summary>
    public static void ResponseGrowthSoul(NetMsg msg)
    {
        GrowthSoulResponse gr = SysUtil.DeserializeProtobuf<GrowthSoulResponse>(msg.Value);
        // The server's updated star list goes straight to the manager's upgrade-success handler.
        ConstellationMgr.Instance.UpdateStarAttSuccess(gr.list, false);
        ConnectingFrame.EndConnect();
        Debuger.Log("ResponseGrowthSoul");
    }

    /// <summary>
    /// 【星象】【7】client to server 点亮星象
    /// </summary>
    /// <param name="starID"></param>
    public static void SendAddSoulProperty(int starID)
    {
        ConnectingFrame.StartConnect(string.Empty);
        AddSoulProperty cl = new AddSoulProperty();
        cl.word_id = starID;
        byte[] bt = SysUtil.GetByteFromProtoBuf(cl);
        NetMsg ns = new NetMsg(SysUtil.MsgIdSplice(22, 7), bt);
        App.game.netMgr.SendMsg(ns);
        Debuger.Log("SendAddSoulProperty ");
    }
    /// <summary>
    /// 【星象】【7】server to client 点亮星象
    /// </summary>
    public static void ResponseAddSoulProperty(NetMsg msg)
    {
        // The returned list is passed to the manager as the set of newly lit star attributes.
        AddSoulPropertyResponse asp = SysUtil.DeserializeProtobuf<AddSoulPropertyResponse>(msg.Value);
        ConstellationMgr.Instance.AddStarAttSuccess(asp.list);
        ConnectingFrame.EndConnect();
        Debuger.Log("ResponseAddSoulProperty");
    }


    /// <summary>
    /// 【星象】【10】client to server 查看精进信息
    /// </summary>
    public static void SendFindDiligence()
    {
        ConnectingFrame.StartConnect(string.Empty);
        FindDiligence cl = new FindDiligence();
        byte[] bt = SysUtil.GetByteFromProtoBuf(cl);
        NetMsg ns = new NetMsg(SysUtil.MsgIdSplice(22, 10), bt);
        App.game.netMgr.SendMsg(ns);
        Debuger.Log("SendFindDiligence");
    }
    /// <summary>
    /// 【星象】【10】server to client 查看精进信息
    /// </summary>
    public static void ResponseFindDiligence(NetMsg msg)
    {
        // The whole response is handed to the manager's strengthen-button handler, which consumes
        // the diligence info.
        FindDiligenceResponse fr=SysUtil.DeserializeProtobuf<FindDiligenceResponse>(msg.Value);
        ConstellationMgr.Instance.ClickStrenthenButton(fr);
        ConnectingFrame.EndConnect();
        Debuger.Log("ResponseFindDiligence");
    }

    /// <summary>
    /// 【星象】【12】client to server 精进
    /// </summary>
    /// <param name="dType"></param>
    /// <param name="hostType"></param>
    /// <param name="times"></param>
    /// <param name="isGold"></param>
    public static void SendDiligence(int dType, int hostType, int times, bool isGold)
    {
        ConnectingFrame.StartConnect(string.Empty);
        //dType=>diligence type
        Diligence cl = new Diligence();
        cl.type = dType;
        cl.times = times;
        cl.is_gold = isGold;
        // hostType is cast to DiligenceType for the request and also stored in diligenceHost, so
        // the response can be tagged with the same host.
        cl.belong = (DiligenceType)hostType;
        diligenceHost = hostType;

        byte[] bt = SysUtil.GetByteFromProtoBuf(cl);
        NetMsg ns = new NetMsg(SysUtil.MsgIdSplice(22, 12), bt);
        App.game.netMgr.SendMsg(ns);
        Debuger.Log("SendDiligence");
    }
    /// <summary>
    /// 【星象】【12】server to client 精进
    /// </summary>
    public static void ResponseDiligence(NetMsg msg)
    {
        DiligenceResponse dr = SysUtil.DeserializeProtobuf<DiligenceResponse>(msg.Value);
        // Any belong value sent by the server is overwritten with the stored host type before
        // ConsolidateSuccess sees it.
        dr.belong = (DiligenceType)diligenceHost;
        ConstellationMgr.Instance.ConsolidateSuccess(dr);
        ConnectingFrame.EndConnect();
        Debuger.Log("ResponseDiligence");
    }

    /// <summary>
    /// 【星象】【14】client to serve 激活某类型星座
    /// </summary>
    public static void SendActiveWords(WordsType type)
    {
        ConnectingFrame.StartConnect(string.Empty);
        ActiveWords cl = new ActiveWords();
        cl.type = type;
        byte[] bt = SysUtil.GetByteFromProtoBuf(cl);
        NetMsg ns = new NetMsg(SysUtil.MsgIdSplice(22, 14), bt);
        App.game.netMgr.SendMsg(ns);
        Debuger.Log("SendActiveWords");
    }
    /// <summary>
    /// 【星象】【14】server to client 激活某类型星座
    /// </summary>
    public static void ResponseActiveWords(NetMsg msg)
    {
        ActiveWordsResponse ar = SysUtil.DeserializeProtobuf<ActiveWordsResponse>(msg.Value);
        //更新星座信息
        ConstellationMgr.Instance.ActivedStarItem(ar.type, ar.value);
        ConstellationFrame.Instance.Constellation_StarItem(string.Empty);//刷新星座列表
        ConnectingFrame.EndConnect();
        Debuger.Log("ResponseActiveWords");
    }

    /// <summary>
    /// 【星象】【16】client to server 领取对应等级的橙星领取橙星奖励状态 
    /// </summary>
    public static void SendReceiveStars(WordsType type,int stars)
    {
        ConnectingFrame.StartConnect(string.Empty);
        ReceiveStars cl = new ReceiveStars();
        // type selects the constellation type and stars the level whose orange-star reward is
        // claimed.
        cl.type = type;
        cl.stars = stars;
        byte[] bt = SysUtil.GetByteFromProtoBuf(cl);
        NetMsg ns = new NetMsg(SysUtil.MsgIdSplice(22, 16), bt);
        App.game.netMgr.SendMsg(ns);
        Debuger.Log("SendReceiveStars");
    }
    /// <summary>
    /// 【星象】【16】server to client 领取对应等级的橙星领取橙星奖励状态 
    /// </summary>
    public static void ResponseReceiveStars(NetMsg msg)
    {
        // The response contents are not read; its arrival alone triggers GetOrangeGiftSuccess.
        ReceiveStarsResponse rr = SysUtil.DeserializeProtobuf<ReceiveStarsResponse>(msg.Value);
        ConstellationMgr.Instance.GetOrangeGiftSuccess();
        ConnectingFrame.EndConnect();
        Debuger.Log("ResponseReceiveStars");
    }
}

}
