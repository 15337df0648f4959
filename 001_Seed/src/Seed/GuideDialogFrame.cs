/*
 * Shows a guide dialog whose text is built from the static dialoglist. Callers add text ids to the
 * list before the frame starts. Start joins the localized strings in list order with no separator
 * and then clears the list, so the next dialog begins empty. Update keeps the model's UpCount at
 * zero, and removing events destroys the model object when one is held.
 */
using System.Collections.Generic;

namespace Seed
{
    class GuideDialogFrame : GUIFrame
    {
        public static GuideDialogFrame Instance = null;

        private UnityEngine.GameObject model;
        public UnityEngine.Transform Star_Begin;//飞星起点
        public UnityEngine.Transform Star_End;//飞星终点
        public FinishStarMove FinishStar;//飞星UI
        /// <summary>
        /// Static, so ids added while no frame exists still reach the next Start.
        /// </summary>
        public static List<int> dialoglist = new List<int>(); //对话显示id集合
        private float Star_Wait; //飞星解冻时间


        public GuideDialogFrame()
        {
        }
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<GuideDialogFrame>("GuideDialog");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("GuideDialog");
        }

        public override void RegisterEvents()
        {
            Instance = this;            
            App.game.guiMgr.RegisterEvent("GuideDialog_Click", this.GuideDialog_Click);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;           
            App.game.guiMgr.UnRegisterEvent("GuideDialog_Click");

            if (this.model != null)
            {
                App.game.resMgr.Destory(this.model.gameObject, false, true);
            }
        }

        public override void Start()
        {
            base.Start();


            string dtext = string.Empty;
            // Example: ids [7, 9] give GetText(7) + GetText(9) as one string; an empty list leaves
            // the text empty.
            for (int i = 0; i < dialoglist.Count;i++ )
            {
                dtext += App.game.multiLangMgr.GetText(dialoglist[i]);
            }
            GuideDialog.Instance.Text.text = dtext;
            dialoglist.Clear();
        }

        public override void Update()
        {

            base.Update();
            if (GuideDialog.Instance.guimodel != null && GuideDialog.Instance.guimodel.UpCount != 0)
            {
                GuideDialog.Instance.guimodel.UpCount = 0;
            }
        }
        #region 触发事件

        private void GuideDialog_Click(string msg)
        {
            
        }

        #endregion
    }
}
