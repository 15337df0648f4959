/*
 * Shows a one-shot animated text tip. ShowTip picks four localized strings by TipType, gives them
 * to the TextTip view and starts its animation. When the animation ends, the view calls HideTip
 * through the callback set in Start, and HideTip closes and unregisters the frame, so the tip
 * removes itself.
 */
using UnityEngine;

namespace Seed
{
    class TextTipFrame : GUIFrame
    {
        public static TextTipFrame Instance = null;

        public static void Register(bool isopen = false)
        {
            // The frame is registered and shown; ShowTip has to be called afterwards to give the
            // view its text.
            App.game.guiMgr.RegisterFrame<TextTipFrame>("TextTip");
            App.game.guiMgr.ShowFrame("TextTip");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("TextTip", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
        }

        public override void Start()
        {
            base.Start();
            // Ties the end of the view's animation to HideTip, so the frame closes itself when the
            // tip finishes playing.
            TextTip.Instance.finishEventCallBack = HideTip;
        }

        public override void Update()
        {
            base.Update();
        }

        public void ShowTip( TipType type )
        {
            string content = string.Empty;
            string content2 = string.Empty;
            string tipContent1 = string.Empty;
            string tipContent2 = string.Empty;

            // Each case sets all four strings and starts the animation. Battle-end and
            // invalid-battle share the lower pair of texts, 13012 and 13013. A type with no case
            // leaves the view unchanged and the animation is never started.
            switch ( (int)type )
            {
                case (int)TipType.Type_Info:
                    content = App.game.multiLangMgr.GetText( 13004 );
                    content2 = App.game.multiLangMgr.GetText( 13005 );
                    tipContent1 = App.game.multiLangMgr.GetText( 13006 );
                    tipContent2 = App.game.multiLangMgr.GetText( 13007 );
                    TextTip.Instance.SetContent( content, content2, tipContent1, tipContent2 );
                    TextTip.Instance.anim.bStart = true;
                    break;
                case (int)TipType.Type_Battle_End:
                    content = App.game.multiLangMgr.GetText( 13010 );
                    content2 = App.game.multiLangMgr.GetText( 13011 );
                    tipContent1 = App.game.multiLangMgr.GetText( 13012 );
                    tipContent2 = App.game.multiLangMgr.GetText( 13013 );
                    TextTip.Instance.SetContent( content, content2, tipContent1, tipContent2 );
                    TextTip.Instance.anim.bStart = true;
                    break;
                case (int)TipType.Type_Invalid_Battle:
                    content = App.game.multiLangMgr.GetText( 13008 );
                    content2 = App.game.multiLangMgr.GetText( 13009 );
                    tipContent1 = App.game.multiLangMgr.GetText( 13012 );
                    tipContent2 = App.game.multiLangMgr.GetText( 13013 );
                    TextTip.Instance.SetContent( content, content2, tipContent1, tipContent2 );
                    TextTip.Instance.anim.bStart = true;
                    break;
            }
        }

        public void HideTip()
        {
            // Closes the frame before unregistering it, the same order used by the other frames
            // here.
            App.game.guiMgr.CloseFrame("TextTip");
            UnRegister();
        }
    }
}
