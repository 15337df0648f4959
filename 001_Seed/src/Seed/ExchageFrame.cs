/*
 * Backs the "Exchange" frame. It binds the close button and close event to close and unregister,
 * and it subscribes to resource sync so the view's rank data is redrawn when one resource changes.
 * rankItems is created anew on each registration and keeps the latest value between updates.
 */
using profile;
using UnityEngine;

namespace Seed
{
    class ExchageFrame : GUIFrame
    {
        public ExchangeView.ExchangeRank rankItems;
        public static ExchageFrame Instance = null;
        public ExchageFrame()
            : base()
        {
        }
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<ExchageFrame>("Exchange");

        }
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Exchange");
        }
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("EXCHANGE_CLOSE",(GUIMgr.ButtonEvent)delegate(string e)
            {
                App.game.guiMgr.CloseFrame("Exchange");
                ExchageFrame.UnRegister();
            });

            App.game.guiMgr.RegisterCloseEvent("Exchange", (GUIMgr.ButtonEvent)delegate(string e)
            {
                App.game.guiMgr.CloseFrame("Exchange");
                ExchageFrame.UnRegister();
            });
            SyncResourceLogic.Instance.RegisterSync(new SyncResource(this.SyncResource));
            rankItems = new ExchangeView.ExchangeRank();

        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("EXCHANGE_CLOSE");
            App.game.guiMgr.UnRegisterCloseEvent("Exchange");
            SyncResourceLogic.Instance.UnregisterSync(new SyncResource(this.SyncResource));

        }

        public override void Start()
        {
            base.Start();

        }

        public override void Update()
        {
            base.Update();
        }

        void SyncResource(int resource_id, long resource_value, int resource_change, int resource_from)
        {
            // Only resource id 20 is handled: its value is cast to int, stored in
            // rankItems.spirit, and the whole rank data is passed to the view. All other ids are
            // ignored.
            if (resource_id == 20)
            {
                rankItems.spirit = (int)resource_value;
                ExchangeView.Instance.UpdateView(rankItems);
            }
            
        }

    }
}
