/*
 * Shows one player's tree, either the local user's or another player's, and turns server responses
 * into widget state on the GodTree view. SetInfo is fed a page response and must run first: it
 * stores the tree owner, level, bless progress and cooldown that Bless, BlessOther and Harvest
 * later read. A bless reply comes back through Bless, which hands off to BlessOther when the shown
 * tree is not the local user's. remainTolTime holds the bless cooldown in seconds. Update counts
 * it down once per second through RefreshTime, which re-enables the bless button when the cooldown
 * reaches zero.
 */
using System;
using System.Text;

namespace Seed
{
    class GodTreeFrame : GUIFrame
    {
        public enum GODTREE_LOG_TYPE
        {
            levelup = 1,
            bless = 2
        };

        public static GodTreeFrame Instance = null;

        /// <summary>
        /// blessCur and blessTol hold the shown tree's bless count and the count its current level
        /// needs before harvest. Both are set by SetInfo and changed by Bless and Harvest.
        /// </summary>
        public int blessCur;
        public int blessTol;
        public int treeCur;
        public int treeTol;

        public int blessCtn;
        public int blessTolCtn;

        public int blessOtCtn;
        public int blessOtTolCtn;

        public int blessSelfCtn;
        public int blessSelfTolCtn;

        public int blessHelpCtn;
        public int blessHelpTolCtn;


        /// <summary>
        /// Bless cooldown in seconds. It comes from the page response or, after a bless, from the
        /// home_tree_wish_cd config. needRefreshTime accumulates frame time so that the countdown
        /// steps once per second.
        /// </summary>
        public int     remainTime;
        public int     remainTolTime;
        public float   needRefreshTime = 0.0f;

        /// <summary>
        /// Level and owner of the tree on screen, set by SetInfo; Bless also updates curTreeLevel
        /// after the server reports a new level.
        /// </summary>
        private int curTreeLevel;
        private long curTreeRoleid = 0;
        private string   curNickName = string.Empty;

        private System.Text.StringBuilder serializeStr = new System.Text.StringBuilder();

        public GodTreeFrame()
        {

        }

        /// <summary>
        /// Decides whether a bless response applies to the local user's own tree or to someone
        /// else's, using the owner stored by the last SetInfo.
        /// </summary>
        private bool isMyTree()
        {
            return curTreeRoleid == App.game.localUserData.UserID;
        }

        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<GodTreeFrame>("GodTree");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("GodTree");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("GodTree_Close", this.GodTree_Close);
            App.game.guiMgr.RegisterEvent("GodTree_Harvest", this.GodTree_Harvest);
            App.game.guiMgr.RegisterEvent("GodTree_Visit", this.GodTree_Visit);
            App.game.guiMgr.RegisterEvent("GodTree_Bless", this.GodTree_Bless);
            App.game.guiMgr.RegisterEvent("GodTree_MyTree", this.GodTree_MyTree);
            App.game.guiMgr.RegisterCloseEvent("GodTree", this.GodTree_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("GodTree_Close");
            App.game.guiMgr.UnRegisterEvent("GodTree_Harvest");
            App.game.guiMgr.UnRegisterEvent("GodTree_Visit");
            App.game.guiMgr.UnRegisterEvent("GodTree_Bless");
            App.game.guiMgr.UnRegisterEvent("GodTree_MyTree");
            App.game.guiMgr.UnRegisterCloseEvent("GodTree");
        }



        #region 事件

        private void GodTree_Close(string msg)
        {
            this.CloseDialog();
        }


        //拜访事件
        private void GodTree_Visit(string msg)
        {            
            // msg is the role id of the tree to show; Int64.Parse throws on text that is not a
            // number.
            MsgGodTree.SendTreePage(Int64.Parse(msg));
        }

        //祝福事件
        private void GodTree_Bless(string msg)
        {
            // Text that is not a number is ignored, and no request goes out.
            long any = 0;
            if (Int64.TryParse(msg,out any))
            {
                MsgGodTree.SendBless(any);
            }
        }

        //收获
        private void GodTree_Harvest(string msg)
        {
            if (blessCur < blessTolCtn)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(8000365));
                return;
            }
            MsgGodTree.SendAcquire();
        }

        //回到自己的树
        private void GodTree_MyTree(string msg)
        {
            // Reloads the view with the local user's own tree by asking for the page of their role
            // id.
            MsgGodTree.SendTreePage(App.game.localUserData.UserID);
        }

        #endregion

        private void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("GodTree");
            UnRegister();
        }

        /// <summary>
        /// Resets the local view after a harvest: progress goes back to zero against the same
        /// target, the harvest button is disabled and its effect is hidden.
        /// </summary>
        public void Harvest()
        {
            GodTree.Instance.blessBarCtr.SetBlessProgress(0, this.blessTol);

            this.blessCur = 0;
            GodTree.Instance.harvestBtnAct.gameObject.SetActive(false);
            GodTree.Instance.harvestBtnDisAct.gameObject.SetActive(true);
            GodTree.Instance.harvestEffect.SetActive(false);
        }

        //祝福
        public void Bless(homeland.TreeBlessResponse data)
        {
            if (!this.isMyTree())
            {
                this.BlessOther(data);
                return;
            }

            // If the own tree is already full, only a tip and a log entry are produced and no
            // state changes.
            if (this.blessCur >= this.blessTol)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(8000363));
                Debuger.LogError("SelfBless Times Up");
                return;
            }

            this.blessCur++;
            this.blessSelfCtn++;

            // dataOld is looked up with the level from before this bless, so the experience tip
            // uses the old level's exp3 even if data.level went up. curTreeLevel is updated only
            // at the very end.
            s_home_karisuma_info.s_home_karisuma_info_data dataNew = s_home_karisuma_info.GetDataById(data.level);
            s_home_karisuma_info.s_home_karisuma_info_data dataOld = s_home_karisuma_info.GetDataById(this.curTreeLevel);
            GodTree.Instance.treeLev.text = App.game.multiLangMgr.GetText(8000345, data.level.ToString());
            GodTree.Instance.treeBarCtr.SetTreeProgress(data.exp, dataNew.exp);
            GodTree.Instance.blessBtnAct.gameObject.SetActive(false);
            GodTree.Instance.blessBtnDisAct.gameObject.SetActive(true);

            // Restarts the cooldown. Update then counts it down, and RefreshTime re-enables the
            // button once it reaches zero.
            remainTolTime = int.Parse(SysDef.GetConfig("home_tree_wish_cd"));

            ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(8000405));
            ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText("tree_bless_exp", dataOld.exp3.ToString()));

            // The target comes from the new level, so after a level-up progress is drawn against
            // the new level's number. Example: blessCur 4 with a new number of 5 shows 4/5 and
            // harvest stays off; with a number of 4 the harvest button and effect turn on.
            this.blessTol = dataNew.number;
            GodTree.Instance.blessBarCtr.SetBlessProgress(this.blessCur, this.blessTol);

            if (this.blessCur >= this.blessTol)
            {
                GodTree.Instance.guiModel.UpCount = 0;
                GodTree.Instance.harvestEffect.SetActive(true);
                GodTree.Instance.harvestBtnAct.gameObject.SetActive(true);
                GodTree.Instance.harvestBtnDisAct.gameObject.SetActive(false);
            }

            this.curTreeLevel = data.level;
        }

        //祝福他人
        public void BlessOther(homeland.TreeBlessResponse data)
        {
            // Both limits are compared with the same counter, blessOtCtn. One limit comes from
            // home_land_to_be_blessed and the other from home_tree_helpwish_time, and SetInfo
            // loads both when showing another player's tree.
            if (this.blessOtCtn >= this.blessOtTolCtn)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(8000364));
                return;
            }

            if (this.blessOtCtn >= this.blessHelpTolCtn)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(8000364));
                Debuger.LogError("his blessed times up");
                return;
            }

            remainTolTime = int.Parse(SysDef.GetConfig("home_tree_wish_cd"));

            // The tip uses exp2 of the current level. Unlike Bless, this changes neither blessCur
            // nor curTreeLevel; the bar only shows blessCur + 1.
            s_home_karisuma_info.s_home_karisuma_info_data dataOld = s_home_karisuma_info.GetDataById(this.curTreeLevel);
            GodTree.Instance.blessBtnAct.gameObject.SetActive(false);
            GodTree.Instance.blessBtnDisAct.gameObject.SetActive(true);

            ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText("tree_friend_bless",this.curNickName));
            ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText("tree_bless_exp", dataOld.exp2.ToString()));

            GodTree.Instance.blessBarCtr.SetBlessProgress(this.blessCur + 1, this.blessTol);
        }

        //设置树状态
        public void SetInfo(homeland.TreePageResponse data)
        {
            // Fills every widget from the response and stores the state the other methods read.
            // The bless button is enabled only when bless_escape_time is zero or less. Its
            // NGUIButtonEvent Tag receives the owner's role id as text.
            this.curTreeLevel = data.level;
            GodTree.Instance.treeLev.text = App.game.multiLangMgr.GetText(8000345, data.level.ToString());
            s_home_karisuma_info.s_home_karisuma_info_data dataNew = s_home_karisuma_info.GetDataById(data.level);

            this.remainTolTime = data.bless_escape_time;
            Debuger.LogError("!!!!!!!!" + data.level);

            GodTree.Instance.treeTex.SetTexture(dataNew.picture);
            this.curNickName = data.nickname;
            GodTree.Instance.playerName.text = App.game.multiLangMgr.GetText(21000516, data.nickname);
            GodTree.Instance.blessBarCtr.SetBlessProgress(data.bless, dataNew.number);
            GodTree.Instance.treeBarCtr.SetTreeProgress(data.exp, dataNew.exp);

            this.blessCur = data.bless;
            this.blessTol = dataNew.number;
            this.curTreeRoleid = data.role_id;

            if (this.remainTolTime <= 0)
            {
                GodTree.Instance.blessBarCtr.blessLabel.text = string.Empty;
                GodTree.Instance.blessBtnAct.gameObject.SetActive(true);
                GodTree.Instance.blessBtnDisAct.gameObject.SetActive(false);
            }
            else
            {
                GodTree.Instance.blessBtnAct.gameObject.SetActive(false);
                GodTree.Instance.blessBtnDisAct.gameObject.SetActive(true);
            }
            GodTree.Instance.blessBtnAct.GetComponent<NGUIButtonEvent>().Tag = data.role_id.ToString();
            // On the own tree, harvest becomes available once bless reaches the level's number,
            // and both my-tree buttons are hidden. On another player's tree, harvest stays
            // disabled, the my-tree button is shown and the limits that BlessOther checks are
            // loaded.
            if (App.game.localUserData.UserID == data.role_id)
            {
                this.blessCur = data.bless;
                this.blessTol = dataNew.number;
                this.blessCtn = data.bless_times;
                this.blessSelfTolCtn = int.Parse(SysDef.GetConfig("home_tree_wish_time"));

                GodTree.Instance.myTreeAct.gameObject.SetActive(false);
                GodTree.Instance.myTreeDisAct.gameObject.SetActive(false);
                if (this.blessCur >= this.blessTol)
                {
                    GodTree.Instance.harvestEffect.SetActive(true);
                    GodTree.Instance.harvestBtnAct.gameObject.SetActive(true);
                    GodTree.Instance.harvestBtnDisAct.gameObject.SetActive(false);
                }
                else
                {
                    GodTree.Instance.harvestBtnAct.gameObject.SetActive(false);
                    GodTree.Instance.harvestBtnDisAct.gameObject.SetActive(true);
                    GodTree.Instance.harvestEffect.SetActive(false);
                }
            }
            else
            {
                this.blessOtCtn = data.bless_other;
                this.blessHelpTolCtn = int.Parse(SysDef.GetConfig("home_tree_helpwish_time"));
                this.blessOtTolCtn = int.Parse(SysDef.GetConfig("home_land_to_be_blessed"));

                GodTree.Instance.harvestBtnAct.gameObject.SetActive(false);
                GodTree.Instance.harvestBtnDisAct.gameObject.SetActive(true);

                GodTree.Instance.myTreeAct.gameObject.SetActive(true);
                GodTree.Instance.myTreeDisAct.gameObject.SetActive(false);
                GodTree.Instance.harvestEffect.SetActive(false);
            }

            // Passes the owner's role id as text to the log list.
            GodTree.Instance.logItemsCtr.HideVisit(this.curTreeRoleid.ToString());
        }

        public override void Start()
        {
            base.Start();
        }

        public void RefreshTime()
        {
            // This is a post-decrement, so the comparison sees the old value. Update calls this
            // only while remainTolTime > 0. With 1, the comparison is false and the value becomes
            // 0, so the branch below clears the label and enables the bless button.
            if (remainTolTime-- < 0)
            {
                remainTolTime = 0;
            }
            GodTree.Instance.blessBarCtr.blessLabel.text = App.game.multiLangMgr.GetText(8000361, CommonTools.FormatTime(remainTolTime));
            if (0 >= remainTolTime)
            {
                GodTree.Instance.blessBarCtr.blessLabel.text = string.Empty;
                GodTree.Instance.blessBtnAct.gameObject.SetActive(true);
                GodTree.Instance.blessBtnDisAct.gameObject.SetActive(false);
            }
        }


        public override void Update()
        {

            base.Update();
            // needRefreshTime is reset only after a tick. While the cooldown is zero it keeps
            // growing, so the first step of a newly started cooldown happens on the next frame.
            this.needRefreshTime += UnityEngine.Time.deltaTime;

            if (this.needRefreshTime < 1.0f || this.remainTolTime <= 0)
            {
                return;
            }
            this.needRefreshTime = 0.0f;

            this.RefreshTime();
        }

    }
}
