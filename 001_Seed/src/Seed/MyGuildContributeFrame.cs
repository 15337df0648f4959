/*
 * Lets the player contribute gold, diamonds or tokens to their guild. Start reads the selectable
 * amount steps and exchange factors from SysDef config and fills the MyGuildContribute labels. The
 * Add and Cuts events move a per-currency index through its step list and show the contribution
 * that amount would earn. Contribute remembers the chosen type and amount, checks the balance for
 * gold and diamonds, and sends the request. ContributeResponse then recomputes guild money and
 * contribution from those remembered values with the same formulas and pushes them into
 * MyGuildMgr. Balance labels are refreshed by the user-data sync and bag callbacks registered in
 * RegisterEvents.
 */
using System;
using UnityEngine;

namespace Seed
{
    class MyGuildContributeFrame : GUIFrame
    {
        static public MyGuildContributeFrame Instance = null;

        static public void Register()
        {
            App.game.guiMgr.RegisterFrame<MyGuildContributeFrame>("MyGuildContribute");
			App.game.guiMgr.ShowFrame("MyGuildContribute");
		}

        /// <summary>
        /// Closes before unregistering; both the close-button event and the frame's registered
        /// close event come here through CloseDialog.
        /// </summary>
        static public void UnRegister()
        {
            App.game.guiMgr.CloseFrame("MyGuildContribute");
            App.game.guiMgr.UnRegisterFrame("MyGuildContribute");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("MyGUIldContribute_Close", MyGUIldContribute_Close);
            App.game.guiMgr.RegisterEvent("MyGUIldContribute_Add", MyGUIldContribute_Add);
            App.game.guiMgr.RegisterEvent("MyGUIldContribute_Cuts", MyGUIldContribute_Cuts);
            App.game.guiMgr.RegisterEvent("MyGUIldContribute_Contribute", MyGUIldContribute_Contribute);
            App.game.guiMgr.RegisterEvent("MyGUIldContribute_Tips", MyGUIldContribute_Tips);
            // Routes the frame's own close through the same handler, so every way of closing also
            // unregisters.
            App.game.guiMgr.RegisterCloseEvent("MyGuildContribute", MyGUIldContribute_Close);
            App.game.localUserData.RegisterSyncLab(UpdateResLab);
            BagMgr.Instance.RegisterUpdateItem(UpdateResItemLab);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("MyGUIldContribute_Close");
            App.game.guiMgr.UnRegisterEvent("MyGUIldContribute_Add");
            App.game.guiMgr.UnRegisterEvent("MyGUIldContribute_Cuts");
            App.game.guiMgr.UnRegisterEvent("MyGUIldContribute_Contribute");
            App.game.guiMgr.UnRegisterEvent("MyGUIldContribute_Tips");
            App.game.guiMgr.UnRegisterCloseEvent("MyGuildContribute");
            App.game.localUserData.UnRegisterSyncLab(UpdateResLab);
            BagMgr.Instance.UnRegisterUpdateItem(UpdateResItemLab);
        }

        public void CloseDialog()
        {
            UnRegister();
        }

        /// <summary>
        /// The values 1, 2 and 3 match the numeric strings that the Add, Cuts and Contribute events
        /// carry in msg.
        /// </summary>
        public enum PayType
        {
            gold = 1,
            diamond = 2,
            token = 3,
        }

        /// <summary>
        /// Selectable gold amounts parsed from a comma list; goldLevel indexes it and is clamped to
        /// its bounds by Add and Cuts.
        /// </summary>
        int[] goldBracket;
        int goldLevel;
        /// <summary>
        /// The three exchange fields per currency come from one "base,guildMoney,contribute" config
        /// triple.
        /// </summary>
        int goldExchangeBase;
        int goldExchangeGuildMoneyBase;
        int goldExchangeGuildContributeBase;

        int[] diamondBracket;
        int diamondLevel;
        int diamondExchangeBase;
        int diamondExchangeGuildMoneyBase;
        int diamondExchangeGuildContributeBase;

        int tokenItemId;
        int[] tokenBracket;
        int tokenLevel;
        int tokenExchangeBase;
        int tokenExchangeGuildMoneyBase;
        int tokenExchangeGuildContributeBase;

        /// <summary>
        /// Type and amount of the latest contribute request, kept for ContributeResponse.
        /// </summary>
        int ContributeType;
        int ContributeNumber;
        public override void Start()
        {
            base.Start();

            // Parsed before the labels are filled because the token balance is looked up by this
            // item id.
            tokenItemId = int.Parse(SysDef.GetConfig("guild_contribute_token_itemid"));

            MyGuildContribute.Instance.goldLab.text = App.game.localUserData.Coin.ToString();
            // Diamond balance is shown as blue plus red, the same sum Contribute checks against.
            MyGuildContribute.Instance.diamondLab.text = (App.game.localUserData.Diaminds_Blue + App.game.localUserData.Diaminds_Red).ToString();
            MyGuildContribute.Instance.tokenLab.text = BagMgr.Instance.GetItemNumById(tokenItemId).ToString();
            MyGuildContribute.Instance.SetTime(MyGuildMgr.Instance.contributionTime, MyGuildMgr.Instance.contributionTimeMax);

            // For example, "100,500,1000" becomes {100, 500, 1000}; int.Parse throws on any
            // non-numeric entry. The level is reset to 0 so the first step is shown.
            goldBracket = Array.ConvertAll(SysDef.GetConfig("guild_contribute_gold_bracket").Split(','), s => { return int.Parse(s); });
            goldLevel = 0;
            MyGuildContribute.Instance.goldNumbLab.text = goldBracket[goldLevel].ToString();
            // The same config string is split three times: index 0 is the divisor, 1 the guild
            // money factor and 2 the contribution factor. A triple with fewer than three entries
            // throws here.
            goldExchangeBase = int.Parse(SysDef.GetConfig("guild_contribute_gold_exchange").Split(',')[0]);
            goldExchangeGuildMoneyBase = int.Parse(SysDef.GetConfig("guild_contribute_gold_exchange").Split(',')[1]);
            goldExchangeGuildContributeBase = int.Parse(SysDef.GetConfig("guild_contribute_gold_exchange").Split(',')[2]);
            MyGuildContribute.Instance.getContByGoldLab.text = ExchangeContribute(goldBracket[goldLevel], PayType.gold).ToString();

            diamondBracket = Array.ConvertAll(SysDef.GetConfig("guild_contribute_diamond_bracket").Split(','), s => { return int.Parse(s); });
            diamondLevel = 0;
            MyGuildContribute.Instance.diamondNumbLab.text = diamondBracket[diamondLevel].ToString();
            diamondExchangeBase = int.Parse(SysDef.GetConfig("guild_contribute_diamond_exchange").Split(',')[0]);
            diamondExchangeGuildMoneyBase = int.Parse(SysDef.GetConfig("guild_contribute_diamond_exchange").Split(',')[1]);
            diamondExchangeGuildContributeBase = int.Parse(SysDef.GetConfig("guild_contribute_diamond_exchange").Split(',')[2]);
            MyGuildContribute.Instance.getContByDiamondLab.text = ExchangeContribute(diamondBracket[diamondLevel], PayType.diamond).ToString();

            tokenBracket = Array.ConvertAll(SysDef.GetConfig("guild_contribute_token_bracket").Split(','), s => { return int.Parse(s); });
            tokenLevel = 0;
            MyGuildContribute.Instance.tokenNumbLab.text = tokenBracket[tokenLevel].ToString();
            tokenExchangeBase = int.Parse(SysDef.GetConfig("guild_contribute_token_exchange").Split(',')[0]);
            tokenExchangeGuildMoneyBase = int.Parse(SysDef.GetConfig("guild_contribute_token_exchange").Split(',')[1]);
            tokenExchangeGuildContributeBase = int.Parse(SysDef.GetConfig("guild_contribute_token_exchange").Split(',')[2]);
            MyGuildContribute.Instance.getContByTokenLab.text = ExchangeContribute(tokenBracket[tokenLevel], PayType.token).ToString();

            MyGuildContribute.Instance.guildLevel.text = MyGuildMgr.Instance.MyGuildLevel.ToString();
            MyGuildContribute.Instance.guildMoney.text = MyGuildMgr.Instance.GuildMoney.ToString();
            MyGuildContribute.Instance.contributeLab.text = MyGuildMgr.Instance.MyContribution.ToString();
            MyGuildContribute.Instance.contributesLab.text = MyGuildMgr.Instance.MyContributions.ToString();
        }
        
        /// <summary>
        /// The amount is divided by the currency's base using integer division, and the quotient is
        /// capped at the table's row count to choose a row. The quotient is then multiplied by the
        /// contribution factor and that row's per-currency value, and the result is truncated to
        /// int. Example: base 100, factor 2, amount 550 gives 5; with a 3-row table the key is 3,
        /// and a row value of 1.5 gives 2*5*1.5 = 15. An unknown type returns 0.
        /// </summary>
        private int ExchangeContribute(int resValue, PayType type)
        {
            if (type == PayType.gold)
            {
                var multiple = resValue / goldExchangeBase;
                var key = multiple;
                if (key > s_sociaty_contribution_info.GetDataCount())
                    key = s_sociaty_contribution_info.GetDataCount();
                return (int)(goldExchangeGuildContributeBase * multiple * s_sociaty_contribution_info.GetDataById(key).gold);
            }
            else if (type == PayType.diamond)
            {
                var multiple = resValue / diamondExchangeBase;
                var key = multiple;
                if (key > s_sociaty_contribution_info.GetDataCount())
                    key = s_sociaty_contribution_info.GetDataCount();
                return (int)(diamondExchangeGuildContributeBase * multiple * s_sociaty_contribution_info.GetDataById(key).money);
            }
            else if (type == PayType.token)
            {
                var multiple = resValue / tokenExchangeBase;
                var key = multiple;
                if (key > s_sociaty_contribution_info.GetDataCount())
                    key = s_sociaty_contribution_info.GetDataCount();
                return (int)(tokenExchangeGuildContributeBase * multiple * s_sociaty_contribution_info.GetDataById(key).token);
            }

            return 0;
        }

        /// <summary>
        /// Same row choice and multiplication as ExchangeContribute, but uses the guild money
        /// factor, so both values for one amount come from the same table row.
        /// </summary>
        private int ExchangeGuildMoney(int resValue, PayType type)
        {
            if (type == PayType.gold)
            {
                var multiple = resValue / goldExchangeBase;
                var key = multiple;
                if (key > s_sociaty_contribution_info.GetDataCount())
                    key = s_sociaty_contribution_info.GetDataCount();
                return (int)(goldExchangeGuildMoneyBase * multiple * s_sociaty_contribution_info.GetDataById(key).gold);
            }
            else if (type == PayType.diamond)
            {
                var multiple = resValue / diamondExchangeBase;
                var key = multiple;
                if (key > s_sociaty_contribution_info.GetDataCount())
                    key = s_sociaty_contribution_info.GetDataCount();
                return (int)(diamondExchangeGuildMoneyBase * multiple * s_sociaty_contribution_info.GetDataById(key).money);
            }
            else if (type == PayType.token)
            {
                var multiple = resValue / tokenExchangeBase;
                var key = multiple;
                if (key > s_sociaty_contribution_info.GetDataCount())
                    key = s_sociaty_contribution_info.GetDataCount();
                return (int)(tokenExchangeGuildMoneyBase * multiple * s_sociaty_contribution_info.GetDataById(key).token);
            }

            return 0;
        }

        public override void Update()
        {
            base.Update();
        }

        void MyGUIldContribute_Close(string msg)
        {
            CloseDialog();
        }

        /// <summary>
        /// msg is "1", "2" or "3"; any other number does nothing, and non-numeric text throws.
        /// Example: three steps with the level at 2 goes to 3, is clamped back to 2 and returns, so
        /// the labels keep their last values.
        /// </summary>
        void MyGUIldContribute_Add(string msg)
        {
            var type = int.Parse(msg);

            if (type == 1)
            {    
                goldLevel++;
                if (goldLevel >= goldBracket.Length)
                {
                    goldLevel = goldBracket.Length - 1;
                    return;
                }
                MyGuildContribute.Instance.goldNumbLab.text = goldBracket[goldLevel].ToString();
                MyGuildContribute.Instance.getContByGoldLab.text = ExchangeContribute(goldBracket[goldLevel], PayType.gold).ToString();            
            }
            else if (type == 2)
            {  
                diamondLevel++;
                if (diamondLevel >= diamondBracket.Length)
                {
                    diamondLevel = diamondBracket.Length - 1;
                    return;
                }
                    
                MyGuildContribute.Instance.diamondNumbLab.text = diamondBracket[diamondLevel].ToString();
                MyGuildContribute.Instance.getContByDiamondLab.text = ExchangeContribute(diamondBracket[diamondLevel], PayType.diamond).ToString();           
            }
            else if (type == 3)
            {
                tokenLevel++;
                if (tokenLevel >= tokenBracket.Length)
                {
                    tokenLevel = tokenBracket.Length - 1;
                    return;
                }
                   
                MyGuildContribute.Instance.tokenNumbLab.text = tokenBracket[tokenLevel].ToString();
                MyGuildContribute.Instance.getContByTokenLab.text = ExchangeContribute(tokenBracket[tokenLevel], PayType.token).ToString();      
            }
        }

        /// <summary>
        /// Mirror of Add with a floor of 0: stepping below the first amount is undone and the
        /// labels are left unchanged.
        /// </summary>
        void MyGUIldContribute_Cuts(string msg)
        {
            var type = int.Parse(msg);

            if (type == 1)
            {              
                goldLevel--;
                if (goldLevel < 0)
                {
                    goldLevel = 0;
                    return;
                }
                    
                MyGuildContribute.Instance.goldNumbLab.text = goldBracket[goldLevel].ToString();
                MyGuildContribute.Instance.getContByGoldLab.text = ExchangeContribute(goldBracket[goldLevel], PayType.gold).ToString();
            }
            else if (type == 2)
            {
                
                diamondLevel--;
                if (diamondLevel < 0)
                {
                    diamondLevel = 0;
                    return;
                }
                    
                MyGuildContribute.Instance.diamondNumbLab.text = diamondBracket[diamondLevel].ToString();
                MyGuildContribute.Instance.getContByDiamondLab.text = ExchangeContribute(diamondBracket[diamondLevel], PayType.diamond).ToString();
            }
            else if (type == 3)
            {
                tokenLevel--;
                if (tokenLevel < 0)
                {
                    tokenLevel = 0;
                    return;
                }
                    
                MyGuildContribute.Instance.tokenNumbLab.text = tokenBracket[tokenLevel].ToString();
                MyGuildContribute.Instance.getContByTokenLab.text = ExchangeContribute(tokenBracket[tokenLevel], PayType.token).ToString();
            }
        }

        /// <summary>
        /// The type is stored before the balance check, so a refused request still overwrites
        /// ContributeType. Gold is compared with Coin and diamonds with blue plus red, and a
        /// shortfall opens CommonBuyFrame with the "gold" or "recharge" tag. The token branch sends
        /// directly.
        /// </summary>
        void MyGUIldContribute_Contribute(string msg)
        {
            var type = int.Parse(msg);
            ContributeType = type;
            
            if (type == 1)
            {
                ContributeNumber = goldBracket[goldLevel];
                if (ContributeNumber > App.game.localUserData.Coin)
                {
                    CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText(21000257), App.game.multiLangMgr.GetText(21000268), "gold");
                    return;
                }
                MsgMyGuild.SendContribute(lib.ItemType.Gold,goldBracket[goldLevel]);
            }
            else if (type == 2)
            {
                ContributeNumber = diamondBracket[diamondLevel];
                if (ContributeNumber > App.game.localUserData.Diaminds_Blue + App.game.localUserData.Diaminds_Red)
                {
                    CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText(21000263), App.game.multiLangMgr.GetText(21000268), "recharge");
                    return;
                }

                MsgMyGuild.SendContribute(lib.ItemType.BlueDiamond, diamondBracket[diamondLevel]);
            }
            else if (type == 3)
            {
                ContributeNumber = tokenBracket[tokenLevel];
                MsgMyGuild.SendContribute(lib.ItemType.ITEM_GUILD_CONTRIBUTE, tokenBracket[tokenLevel]);
            }
        }

        /// <summary>
        /// Only Gold and BlueDiamond sync types refresh a label; the diamond label is re-summed
        /// from both colours.
        /// </summary>
        void UpdateResLab(profile.Sync.SyncType type, int item)
        {
            if (type == profile.Sync.SyncType.Gold)
            {
                MyGuildContribute.Instance.goldLab.text = App.game.localUserData.Coin.ToString();
            }
            else if (type == profile.Sync.SyncType.BlueDiamond)
            {
                MyGuildContribute.Instance.diamondLab.text = (App.game.localUserData.Diaminds_Blue + App.game.localUserData.Diaminds_Red).ToString();
            }
        }

        /// <summary>
        /// num is taken as the item's new count; only the configured token item updates its label.
        /// </summary>
        void UpdateResItemLab(int itemId,int num,int addNum,bool bHide)
        {
            if (itemId == tokenItemId)
                MyGuildContribute.Instance.tokenLab.text = num.ToString();
        }

        /// <summary>
        /// Rewards are computed locally from the remembered type and amount rather than read from a
        /// reply. With a type other than 1 to 3, both stay 0.
        /// </summary>
        public void ContributeResponse()
        {
            var getGuildMoney = 0;
            var getContribute = 0;

            if (ContributeType == 1)
            {
   
                getGuildMoney = ExchangeGuildMoney(ContributeNumber, PayType.gold);
                getContribute = ExchangeContribute(ContributeNumber, PayType.gold);
            }
            else if (ContributeType == 2)
            {
                getGuildMoney = ExchangeGuildMoney(ContributeNumber, PayType.diamond);
                getContribute = ExchangeContribute(ContributeNumber, PayType.diamond);
            }
            else if (ContributeType == 3)
            {
                getGuildMoney = ExchangeGuildMoney(ContributeNumber, PayType.token);
                getContribute = ExchangeContribute(ContributeNumber, PayType.token);
            }

            MyGuildMgr.Instance.SetContribute(getContribute, getGuildMoney);
            ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(7400439, getGuildMoney.ToString(), getContribute.ToString()));
            
            MyGuildContribute.Instance.guildMoney.text = MyGuildMgr.Instance.GuildMoney.ToString();
            MyGuildContribute.Instance.contributeLab.text = MyGuildMgr.Instance.MyContribution.ToString();
            MyGuildContribute.Instance.contributesLab.text = MyGuildMgr.Instance.MyContributions.ToString();
            // Only gold and diamond contributions raise contributionTime; token contributions
            // leave the count unchanged.
            if (ContributeType != 3)
            {
                MyGuildMgr.Instance.contributionTime++;
            }
            MyGuildContribute.Instance.SetTime(MyGuildMgr.Instance.contributionTime, MyGuildMgr.Instance.contributionTimeMax);
        }

        /// <summary>
        /// Shows the fixed text 21000324 whatever msg holds.
        /// </summary>
        void MyGUIldContribute_Tips(string msg)
        {
            ShowTips(msg);
        }

        void ShowTips(string tag)
        {
            CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000324));
        }
    }
}
