/*
 * Sends the card-raffle requests (enter, open a card, reset the cards) and applies each reply to
 * RaffleFrame. Each request is a protobuf message serialized to bytes and sent through
 * App.game.netMgr under a message id combined from the lucky command id and a sub-id. The reply
 * handlers deserialize the matching payload from NetMsg.Value. The ConnectingFrame overlay is
 * started before a send and ended in the matching reply handler, except that entering with
 * RaffleFrame.isRefresh set skips the start. RaffleFrame.isRefresh is shared state that switches
 * the enter reply between a history-only update and a full rebuild.
 */
using UnityEngine;
using ProtoBuf;

namespace Seed
{
    class MsgRaffle
    {
        public MsgRaffle()
        {
        }

        /// <summary>
        /// 发送进入抽奖活动协议
        /// </summary>
        public static void RaffleEnter(int length)
        {
            // In refresh mode the enter request is sent without the connecting overlay, and the
            // reply's refresh branch only updates the history news.
            if (!RaffleFrame.isRefresh)
            {
                ConnectingFrame.StartConnect(string.Empty);
            }

            lucky.LuckyCardEnter msg = new lucky.LuckyCardEnter();
            msg.length = length;
            byte[] b = SysUtil.GetByteFromProtoBuf(msg);

            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)lucky.MsgId.CmdLuckyCardEnterId, (int)lucky.LuckyCardSubId.SubLuckyCardEnter), b);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("RaffleEnter");
        }
        /// <summary>
        /// 回复进入抽奖协议
        /// </summary>
        public static void ResponseRaffleEnter(NetMsg msg)
        {
            lucky.LuckyCardEnterResponse res = SysUtil.DeserializeProtobuf<lucky.LuckyCardEnterResponse>(msg.Value);

            // The frame is registered and shown on the first reply, so every later call below can
            // rely on RaffleFrame.Instance.
            if (RaffleFrame.Instance == null)
            {
                RaffleFrame.Register();
                App.game.guiMgr.ShowFrame("Raffle", false);
            }
            // Refresh mode appends only the history entries, clears the flag so the next enter
            // reply does a full rebuild, then redraws the news.
            if (RaffleFrame.isRefresh)
            {
                foreach (lucky.LuckyRole item in res.history)
                {
                    RaffleFrame.Instance.addNews(item.name, item.id);
                }
                RaffleFrame.isRefresh = false;

                RaffleFrame.Instance.showNews();
            }
            else
            {
                // Full rebuild: cards, history, free time and cost are all loaded before
                // showRaffle draws the frame.
                foreach (lucky.CardInfo item in res.cards)
                {
                    RaffleFrame.Instance.addCard(item.id, item.index, item.position);
                }
                foreach (lucky.LuckyRole item in res.history)
                {
                    RaffleFrame.Instance.addNews(item.name, item.id);
                }
                RaffleFrame.Instance.setFreeTime(res.time);
                Debuger.LogError(res.time);

                RaffleFrame.Instance.setCardCost(res.cost);
                Raffle.Instance.showAllCostInfo();

                RaffleFrame.Instance.showRaffle();
            }
            // The refresh branch has already set isRefresh to false, so this check passes after
            // both branches and EndConnect is called either way.
            if (!RaffleFrame.isRefresh)
            {
                ConnectingFrame.EndConnect();
            }
            Debuger.Log("ResponseRaffleEnter");
        }

        /// <summary>
        /// 选择卡牌协议
        /// </summary>
        public static void RaffleCardOpen(int position)
        {
            ConnectingFrame.StartConnect(string.Empty);

            lucky.LuckyCardClick msg = new lucky.LuckyCardClick();
            msg.position = position;
            byte[] b = SysUtil.GetByteFromProtoBuf(msg);

            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)lucky.MsgId.CmdLuckyCardEnterId, (int)lucky.LuckyCardSubId.SubLuckyCardClick), b);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("RaffleCardOpen");
        }
        /// <summary>
        /// 回复选择卡牌协议
        /// </summary>
        public static void ResponseRaffleCardOpen(NetMsg msg)
        {
            lucky.LuckyCardClickResponse res = SysUtil.DeserializeProtobuf<lucky.LuckyCardClickResponse>(msg.Value);

            // The news list is reset before the chosen card is revealed at res.index.
            RaffleFrame.Instance.resetNews();
            RaffleFrame.Instance.openPositionCard(res.index);
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseRaffleCardOpen");
        }

        /// <summary>
        /// 重置卡牌协议
        /// </summary>
        public static void RaffleCardReset()
        {
            ConnectingFrame.StartConnect(string.Empty);

            lucky.LuckyCardReset msg = new lucky.LuckyCardReset();
            byte[] b = SysUtil.GetByteFromProtoBuf(msg);

            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)lucky.MsgId.CmdLuckyCardEnterId, (int)lucky.LuckyCardSubId.SubLuckyCardReset), b);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("RaffleCardOpen");
        }
        /// <summary>
        /// 回复重置卡牌协议
        /// </summary>
        public static void ResponseRaffleCardReset(NetMsg msg)
        {
            lucky.LuckyCardResetResponse res = SysUtil.DeserializeProtobuf<lucky.LuckyCardResetResponse>(msg.Value);

            // Existing cards are cleared first, so the reply's card list replaces the current set
            // instead of adding to it.
            RaffleFrame.Instance.resetAllCards();
            foreach (lucky.CardInfo item in res.cards)
            {
                RaffleFrame.Instance.addCard(item.id, item.index, item.position);
            }
            RaffleFrame.Instance.setFreeTime(res.time);
            RaffleFrame.Instance.setCardCost(res.cost);
            RaffleFrame.Instance.resetRaffle();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseRaffleCardReset");
        }
    }
}
