/*
 * Runs a nine-slot card raffle screen. Button events check the player's state locally, then send
 * open or reset requests through MsgRaffle. The server's replies come back through the public
 * methods, which fill allCards and news and push them to the Raffle view. Each card keeps a
 * 1-based slot in position, and the view is always given position - 1. Update counts the
 * free-refresh cooldown down once per second. The static isStart and Instance fields share state
 * with code outside the frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



namespace Seed
{
    class RaffleFrame : GUIFrame
    {
        /// <summary>
        /// Static so it can be read without an instance; resetNews sets it to true just before the
        /// raffle data is requested again.
        /// </summary>
        public static bool isRefresh = false;
        /// <summary>
        /// Draw costs parsed from the lucky_card_cost config, indexed by how many cards are already
        /// face up; with "0,10,20", the next draw costs 10 once one card is open.
        /// </summary>
        List<int> costInfo = new List<int>();
        /// <summary>
        /// Formatted news lines in the order received; showNews hands them to the view from last to
        /// first.
        /// </summary>
        List<string> news = new List<string>();
        /// <summary>
        /// One entry per card sent by the server; a position of 0 or less means the card has no
        /// slot yet and mixCardsPosition will pick one.
        /// </summary>
        public List<cardInfo> allCards = new List<cardInfo>();
        /// <summary>
        /// Set when any added card already has a slot, which makes showRaffle use the in-progress
        /// layout.
        /// </summary>
        private bool hasOpenCard;
        /// <summary>
        /// Accumulates frame time so Update can act once per elapsed second.
        /// </summary>
        private float timer;
        /// <summary>
        /// Set by startOpenCard and cleared by resetCard; together with hasOpenCard it picks the
        /// showRaffle layout.
        /// </summary>
        public static bool isStart;
        /// <summary>
        /// Seconds until the free refresh; Update lowers it by one each second and passes it to the
        /// view only while it is 0 or more.
        /// </summary>
        public int freeRemainTime;
        /// <summary>
        /// Slot (1..9) clicked in openCard, kept until the server answers so openPositionCard flips
        /// that slot.
        /// </summary>
        private int targetPosition;
        /// <summary>
        /// Cost of the next draw, checked against the blue diamond balance in openCard; becomes 0
        /// when the free time is reached.
        /// </summary>
        private int cardCost;
        public static RaffleFrame Instance;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<RaffleFrame>("Raffle");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Raffle");
        }

        /// <summary>
        /// Calls setCostInfo here so the cost table is loaded before any open request can read it.
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Raffle_openCard", openCard);
            App.game.guiMgr.RegisterEvent("Raffle_start", startOpenCard);
            App.game.guiMgr.RegisterEvent("Raffle_reset", resetCard);
            App.game.guiMgr.RegisterEvent("Raffle_close", raffleClose);

            setCostInfo();
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Raffle_openCard");
            App.game.guiMgr.UnRegisterEvent("Raffle_start");
            App.game.guiMgr.UnRegisterEvent("Raffle_reset");
            App.game.guiMgr.UnRegisterEvent("Raffle_close");
        }

        public override void Update()
        {
            base.Update();

            // Subtracting 1 instead of resetting keeps the leftover fraction: 0.98 + 0.05 gives
            // 1.03, one tick, then 0.03 carried on.
            timer += Time.deltaTime;
            if (timer >= 1f)
            {
                timer -= 1f;
                freeRemainTime -= 1;
                // At exactly 0, setFreeTime switches the draw to free; after that the value keeps
                // dropping below 0 without reaching the view until openPositionCard restarts it.
                if (freeRemainTime >= 0)
                {
                    setFreeTime(freeRemainTime);
                }
            }
        }

        #region event handle
        /// <summary>
        /// 打开卡片，向服务端发送消息，收到服务端回复后再执行打开卡片操作
        /// </summary>
        /// <param name="msg"></param>
        private void openCard(string msg)
        {
            // msg is the 1-based slot as text; it is stored before the guards because the server
            // reply later needs it, and Cards is zero-based, hence the - 1.
            targetPosition = int.Parse(msg);
            if (Raffle.Instance.isMoving || Raffle.Instance.Cards[targetPosition - 1].isPositive)
            {
                return;
            }
            // Stops the request on the client when the balance is below the current cost and shows
            // tip 700028 instead.
            if (App.game.localUserData.Diaminds_Blue < cardCost)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700028));
                return;
            }

            // Only sends the request; the card flips in openPositionCard when the reply arrives.
            MsgRaffle.RaffleCardOpen(int.Parse(msg));
        }

        private void startOpenCard(string msg)
        {
            if (Raffle.Instance.isMoving)
            {
                return;
            }
            // Hides the start button and turns every card face down, then marks the round as
            // started.
            Raffle.Instance.showStartButton(false);
            Raffle.Instance.closeAllCard();

            isStart = true;
        }

        private void resetCard(string msg)
        {
            if (Raffle.Instance.isMoving)
            {
                return;
            }
            // A reset needs at least one face-up card, otherwise tip 10000147 is shown; the start
            // button returns right away, before the server replies.
            if (Raffle.Instance.getPositiveCardsCount() < 1)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(10000147));
                return;
            }
            MsgRaffle.RaffleCardReset();
            Raffle.Instance.showStartButton(true);
            isStart = false;
        }

        private void raffleClose(string msg)
        {
            closeFrame();
        }
        #endregion
        private void closeFrame()
        {
            App.game.guiMgr.CloseFrame("Raffle");
            UnRegister();
        }

        /// <summary>
        /// 初始化抽奖的代币数
        /// </summary>
        private void setCostInfo()
        {
            // Each comma-separated piece goes through int.Parse, so an empty or non-numeric piece,
            // such as one from a trailing comma, throws a FormatException.
            string info = SysDef.GetConfig("lucky_card_cost");
            string[] costs = info.Split(',');
            foreach (string cost in costs)
            {
                costInfo.Add(int.Parse(cost));
            }
        }

        /// <summary>
        /// 根据以翻开卡片数返回抽奖的代币数
        /// </summary>
        private int getCostInfo()
        {
            // For 0..8 open cards the cost comes from costInfo at that index, so 3 open cards read
            // the fourth entry; 9 or more return 0.
            int openNum = Raffle.Instance.getPositiveCardsCount();
            if (openNum < 9)
            {
                return costInfo[openNum];
            }
            return 0;
        }

        public void addCard(int id, int index, int position)
        {
            // The drop entry's packet text is read as itemId,itemType,count, and its first three
            // comma-separated fields are parsed as integers.
            int itemId = int.Parse(s_drop_packet_info.GetDataById(id).packet.Split(',')[0]);
            int itemType = int.Parse(s_drop_packet_info.GetDataById(id).packet.Split(',')[1]);
            string icon = CommonTools.GetPackageResName(itemId, itemType);

            string name = CommonTools.GetPackageResIconName(itemId, itemType);
            int num = int.Parse(s_drop_packet_info.GetDataById(id).packet.Split(',')[2]);

            cardInfo info = new cardInfo(name, icon, num, index, position);
            allCards.Add(info);
            // A positive position from the server means the card is already placed, so the board
            // is treated as in progress.
            if (position > 0)
            {
                hasOpenCard = true;
            }
        }

        public void addNews(string roleName, int id)
        {
            int itemId = int.Parse(s_drop_packet_info.GetDataById(id).packet.Split(',')[0]);
            int itemType = int.Parse(s_drop_packet_info.GetDataById(id).packet.Split(',')[1]);
            string name = CommonTools.GetPackageResName(itemId, itemType);
            int num = int.Parse(s_drop_packet_info.GetDataById(id).packet.Split(',')[2]);

            // Fills text 10000146 with the role name, item name and count.
            string newsPool = App.game.multiLangMgr.GetText(10000146, new string[] { roleName, name, num.ToString() });
            news.Add(newsPool);
        }

        /// <summary>
        /// 设置免费刷新的时间
        /// </summary>
        /// <param name="time"></param>
        public void setFreeTime(int time)
        {
            freeRemainTime = time;
            // A positive time shows a formatted countdown. Zero makes the draw free: cost 0 is
            // shown, the countdown text is cleared and cardCost is zeroed. Negative values are
            // only stored.
            if (time > 0)
            {
                string remain = CommonTools.FormatTime(time);
                Raffle.Instance.setFreeTime(remain);
            }
            else if (time == 0)
            {
                Raffle.Instance.setCostInfo(0);
                Raffle.Instance.setFreeTime(string.Empty);
                Raffle.Instance.showAllCostInfo();

                cardCost = 0;
            }
        }

        /// <summary>
        /// 设置刷新代币数
        /// </summary>
        /// <param name="cost"></param>
        public void setCardCost(int cost)
        {
            // Keeps the view and the cost checked in openCard in step.
            Raffle.Instance.setCostInfo(cost);
            cardCost = cost;
        }

        private void mixCardsPosition()
        {
            // Cards that already have a slot keep it. Each other card draws a slot until it finds
            // a free one, and Random.Range with int arguments excludes 10, so slots are 1..9. The
            // loop only ends when a free slot exists, so it needs nine cards or fewer.
            foreach (cardInfo card in allCards)
            {
                if (card.position <= 0)
                {
                    while (true)
                    {
                        int currentPosition = UnityEngine.Random.Range(1, 10);
                        if (positionContainsCard(currentPosition))
                        {
                            continue;
                        }
                        card.position = currentPosition;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 判断position是否已被赋值
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        private bool positionContainsCard(int position)
        {
            // Scans every card, including ones placed earlier in the same mixCardsPosition pass.
            foreach (cardInfo card in allCards)
            {
                if (card.position == position)
                {
                    return true;
                }
            }
            return false;
        }

        public void showRaffle()
        {
            // Placement runs first so every card has a slot before position - 1 turns it into the
            // view's 0..8 index.
            mixCardsPosition();

            if (hasOpenCard || isStart)
            {
                // In-progress layout: face-up cards show their front, and the rest show their back
                // and are listed as rewards still to win.
                foreach (cardInfo card in allCards)
                {
                    Raffle.Instance.addCard(card.icon, card.name, CommonTools.NumberFormat(card.num), card.index, card.position - 1);
                    if (card.isPositive)
                    {
                        Raffle.Instance.showCardPositive(card.position - 1);
                    }
                    else
                    {
                        Raffle.Instance.showCardBack(card.position - 1);
                        Raffle.Instance.addReward(card.icon, card.name, CommonTools.NumberFormat(card.num), card.index);
                    }
                }
                Raffle.Instance.showStartButton(false);
            }
            else
            {
                // Fresh layout: every card is shown face up with all rewards listed, and the start
                // button stays visible.
                foreach (cardInfo card in allCards)
                {
                    Raffle.Instance.addCard(card.icon, card.name, CommonTools.NumberFormat(card.num), card.index, card.position - 1);
                    Raffle.Instance.addReward(card.icon, card.name, CommonTools.NumberFormat(card.num), card.index);
                    Raffle.Instance.showCardPositive(card.position - 1);
                }

                Raffle.Instance.showStartButton(true);
            }

            Raffle.Instance.showAllCostInfo();

            showNews();
        }

        /// <summary>
        /// 点击刷新后，重新发牌
        /// </summary>
        public void resetRaffle()
        {
            // After a refresh, cards are placed and every reward is listed again, and the round
            // waits for the start button.
            mixCardsPosition();
            foreach (cardInfo card in allCards)
            {
                Raffle.Instance.addCard(card.icon, card.name, CommonTools.NumberFormat(card.num), card.index, card.position - 1);
                Raffle.Instance.addReward(card.icon, card.name, CommonTools.NumberFormat(card.num), card.index);
            }
            Raffle.Instance.showStartButton(true);
        }

        /// <summary>
        /// 根据端上发过来的index返回相应的cardInfo
        /// </summary>
        /// <returns></returns>
        private cardInfo getTargetCardInfo(int index)
        {
            // Matches on the server's reward index, not on the slot; returns null when no card has
            // that index.
            foreach (cardInfo card in allCards)
            {
                if (card.index == index)
                {
                    return card;
                }
            }
            return null;
        }

        public void openPositionCard(int index)
        {
            // The server names the reward index that was won, and it is drawn at targetPosition
            // from the earlier click, not at the card's stored position. An unknown index does
            // nothing.
            cardInfo card = getTargetCardInfo(index);

            if (card != null)
            {
                Raffle.Instance.openCard(card.icon, card.name, CommonTools.NumberFormat(card.num), card.index, targetPosition - 1);
                Raffle.Instance.removeReward(index);
                // The cost is recomputed after the view flip, so getCostInfo reads the face-up
                // count from the view.
                setCardCost(getCostInfo());

                Raffle.Instance.showAllCostInfo();

                // Starts a new cooldown from lucky_card_cd only if the previous one has run out.
                if (freeRemainTime <= 0)
                {
                    freeRemainTime = int.Parse(SysDef.GetConfig("lucky_card_cd"));
                }
            }

        }

        public void showNews()
        {
            if (news.Count > 0)
            {
                for (int i = news.Count - 1; i >= 0; i--)
                {
                    Raffle.Instance.addNews(news[i]);
                }
            }
        }

        public void resetNews()
        {
            // Clears news locally and in the view before asking the server to send the raffle data
            // again.
            news.Clear();
            Raffle.Instance.clearNews();
            isRefresh = true;
            MsgRaffle.RaffleEnter(30);
        }

        public void resetAllCards()
        {
            Raffle.Instance.resetAllCard();
            // Empties the list from the front one entry at a time, clearing each slot before
            // removing it.
            while (allCards.Count > 0)
            {
                allCards[0] = null;
                allCards.RemoveAt(0);
            }
        }
    }
}
