/*
 * Shows a popup with activity description text. Register creates and shows the frame, Init hands
 * the text to the CommonActivityDescribe view, and the close event hides and unregisters the
 * frame.
 */
namespace Seed
{
    class CommonActivityDescribeFrame : GUIFrame
    {
        public static CommonActivityDescribeFrame Instance = null;

        public CommonActivityDescribeFrame()
        {
        }

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<CommonActivityDescribeFrame>("CommonActivityDescribe");
            App.game.guiMgr.ShowFrame("CommonActivityDescribe");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("CommonActivityDescribe");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("CommonActivityDescribe_Close", CommonActivityDescribe_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("CommonActivityDescribe_Close");
        }



        private void CommonActivityDescribe_Close(string msg)
        {
            // Hides the frame before unregistering it, which is the order the other frames in this
            // code also use.
            App.game.guiMgr.CloseFrame("CommonActivityDescribe");
            UnRegister();
        }

        public void Init(string text)
        {
            CommonActivityDescribe.Instance.SetDesc(text);
        }
    }
}
