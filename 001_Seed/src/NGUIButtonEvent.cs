/*
 * Turns NGUI press and click callbacks into named events sent to App.game.guiMgr with the button's
 * Tag, and can grey the button out. Outside fighting mode, press-down, press-up and click share
 * the cooldown time in NGUICommonTools, and a drag during a press swallows the next press or click
 * callback. In fighting mode press events skip both checks. Drags are also forwarded to panelCtrl
 * when it is set.
 */
using UnityEngine;
using Seed;

[AddComponentMenu("NGUI/Seed/ButtonEvent")]
public class NGUIButtonEvent : MonoBehaviour {
    public UIPanelController panelCtrl;

    public string EventName = string.Empty;
    public string EventNamePressDown = string.Empty;
    public string EventNamePressUp = string.Empty;
    public string Tag = string.Empty;

    private UILabel Button_Title;
    private UISprite Button_Bg;

    Color OriginColor;
    private string OriginBg = string.Empty;

    private bool isDrag = false;
    public bool isFighting = false;
    /// <summary>
    /// Set once this press's down event is sent, which lets its own up and click events through the
    /// cooldown that the down event started; reset at each press-down.
    /// </summary>
    private bool pressDownSent = false;

    void Awake()
    {
        if (Button_Title == null)
        {
            Button_Title = GetComponentInChildren<UILabel>();
        }
        if (Button_Bg == null)
        {
            Button_Bg = GetComponentInChildren<UISprite>();
        }
        if (Button_Title != null && Button_Bg != null)
        {
            // Originals are captured only when both label and sprite exist, and ButtonEnable
            // restyles only under the same condition.
            OriginColor = Button_Title.color;
            OriginBg = Button_Bg.spriteName;
        }
    }

    private void OnPress(bool isDown)
    {
        if (isDown) pressDownSent = false;
        if (isFighting == false)
        {
            // Whichever of OnPress or OnClick runs first after a drag clears isDrag and returns
            // without sending.
            if (isDrag)
            {
                isDrag = false;
                return;
            }
            // The delay is shared by all buttons through one static field, so a tap on any button
            // blocks every button for 0.3 seconds, except the press-up and click that follow
            // this button's own sent press-down.
            if (NGUICommonTools.sNextClickTime < Time.realtimeSinceStartup || (!isDown && pressDownSent))
            {
                if (isDown)
                {
                    if(EventNamePressDown != "" && !string.IsNullOrEmpty(EventNamePressDown))
                    {
                        App.game.guiMgr.sendEvnet( EventNamePressDown , Tag );
                        pressDownSent = true;
                        // Example: a press-down at 10.0 s moves the gate to 10.3 s; its release at
                        // 10.1 s still passes through pressDownSent and moves the gate to 10.4 s.
                        NGUICommonTools.sNextClickTime = Time.realtimeSinceStartup + NGUICommonTools.sClickDelayTime;
                    }
                }
                else
                {
                    if(EventNamePressUp != "" && !string.IsNullOrEmpty(EventNamePressUp))
                    {
                        App.game.guiMgr.sendEvnet( EventNamePressUp , Tag );
                        NGUICommonTools.sNextClickTime = Time.realtimeSinceStartup + NGUICommonTools.sClickDelayTime;
                    }
                }
            }
        }
        else
        {
            //fighting
            if (isDown)
            {
                // Fighting mode sends on every press change without the drag or cooldown checks,
                // and it leaves the shared click time alone.
                if (EventNamePressDown != "" && !string.IsNullOrEmpty(EventNamePressDown))
                {
                    App.game.guiMgr.sendEvnet(EventNamePressDown, Tag);
                }
            }
            else
            {
                if (EventNamePressUp != "" && !string.IsNullOrEmpty(EventNamePressUp))
                {
                    App.game.guiMgr.sendEvnet(EventNamePressUp, Tag);
                }
             }
        }
    }

    private void OnClick()
    {
        if (isFighting == false && isDrag)
        {
            isDrag = false;
            return;
        }

        // In fighting mode a drag does not block the click; a click passes when the gate is open
        // or this press's down event was sent.
        if (NGUICommonTools.sNextClickTime < Time.realtimeSinceStartup || pressDownSent)
        {
            if(EventName != "" && !string.IsNullOrEmpty(EventName))
            {
                App.game.guiMgr.sendEvnet(EventName,Tag);
                NGUICommonTools.sNextClickTime = Time.realtimeSinceStartup + NGUICommonTools.sClickDelayTime;
            }
        }
    }

    public bool ButtonEnable
    {
        set 
        {
            // Needs a BoxCollider on this object; the getter reads the same enabled flag, so the
            // restyle below is only the visible side.
            this.GetComponent<BoxCollider>().enabled = value;
            if (Button_Title != null && Button_Bg != null)
            {
                if (value)
                {
                    Button_Title.color  = OriginColor;
                    Button_Bg.spriteName = OriginBg;

                }
                else
                {
                    Button_Title.color = new Color(0.8f, 0.8f, 0.8f, 1);
                    Button_Bg.spriteName = "gray_btn";
                }
            }

        }
        get 
        { 
            return this.GetComponent<BoxCollider>().enabled; 
        }
    }
    void OnDrag(Vector2 delta)
    {
        isDrag = true;
        if(panelCtrl != null)
        {
            panelCtrl.OnDrag(delta);
        }
    }
}
