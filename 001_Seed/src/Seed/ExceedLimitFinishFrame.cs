/*
 * Shows the result panel after an ExceedLimit fight. Init fills the ExceedLimitFinish view's
 * labels from the rank and damage figures. The close handler is bound to both the close button
 * event and the frame's close event, and it returns the player to the village only once the view
 * reports canFinish. RegisterEvents and UnRegisteEvents set and clear Instance together with the
 * two event bindings.
 */
using profile;
using Seed;
using UnityEngine;
namespace Seed
{
    class ExceedLimitFinishFrame : GUIFrame
    {
        public static ExceedLimitFinishFrame Instance = null;
        public ExceedLimitFinishFrame()
            : base()
        {

        }

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<ExceedLimitFinishFrame>("ExceedLimitFinish");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("ExceedLimitFinish");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("ExceedLimitFinish_Close", ExceedLimitFinish_Close);
            App.game.guiMgr.RegisterCloseEvent("ExceedLimitFinish", ExceedLimitFinish_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("ExceedLimitFinish_Close");
            App.game.guiMgr.UnRegisterCloseEvent("ExceedLimitFinish");
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        private void ExceedLimitFinish_Close(string msg)
        {
            // Both close paths are ignored until the view sets canFinish, so the player cannot
            // leave before the view allows it. After that, the village return, the frame close and
            // the unregistration happen in one step.
            if (ExceedLimitFinish.Instance.canFinish != true)
                return;
            CommonTools.ReturnToVillage();
            App.game.guiMgr.CloseFrame("ExceedLimitFinish");
            UnRegister();
        }

        public void Init(int rank, long totalHurt, long curHurt, int nextRank, long nexthurt)
        {
            // A nextRank of 0 selects the record layout, which leaves nextLv and nextHurtTotal
            // untouched; any other value fills both. In either layout the total label shows
            // totalHurt minus curHurt (for example, 1000 and 200 show 800) and the current label
            // shows "0". The full figures go to the view's int fields.
            if (nextRank == 0)
            {
                ExceedLimitFinish.Instance.SetRecord(true);
                ExceedLimitFinish.Instance.lv.text = rank.ToString();
                ExceedLimitFinish.Instance.hurtTotal.text = (totalHurt - curHurt).ToString();
                ExceedLimitFinish.Instance.curHurt.text = "0";
                ExceedLimitFinish.Instance.numHurtTotal = (int)totalHurt;
                ExceedLimitFinish.Instance.numCurHurt = (int)curHurt;
            }
            else
            {
                ExceedLimitFinish.Instance.SetRecord(false);
                ExceedLimitFinish.Instance.lv.text = rank.ToString();
                ExceedLimitFinish.Instance.nextLv.text = nextRank.ToString();
                ExceedLimitFinish.Instance.hurtTotal.text = (totalHurt - curHurt).ToString();
                ExceedLimitFinish.Instance.curHurt.text = "0";
                ExceedLimitFinish.Instance.nextHurtTotal.text = nexthurt.ToString();
                ExceedLimitFinish.Instance.numHurtTotal = (int)totalHurt;
                ExceedLimitFinish.Instance.numCurHurt = (int)curHurt;
            }
        }
    }
}
