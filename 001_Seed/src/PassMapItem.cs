/*
 * One map node that shows either its stage subtree or its box subtree. SetPass and SetBox set
 * buttonEvent.Tag to "1" only for an unlocked, unpassed node, and to "0" otherwise. A selectable
 * node registers itself as Pass.Instance's current stage or box, so Pass must exist before these
 * run.
 */
using UnityEngine;

public class PassMapItem : MonoBehaviour {

    public Transform passTra;
    public Transform boxTra;

    public Transform passActiveTra;
    public UISprite headIconSpr;
    public Transform passPassedTra;

    public Transform boxActiveTra;
    public Transform boxPassedTra;
    public DynamicTexture boxOpenDy;
    public DynamicTexture boxCloseDy;
    public Transform lockTra;


    public NGUIButtonEvent buttonEvent;
    public DynamicTexture deadDy;

    public void SetPass(bool passed, bool lockFlag, string icon = "") {
        transform.localScale = Vector3.one;
        passTra.localScale = Vector3.one;
        boxTra.localScale = Vector3.zero;
        buttonEvent.Tag = "0";
        if (passed) {
            passPassedTra.localScale = Vector3.one;
            passActiveTra.localScale = Vector3.zero;
        } else {
            passPassedTra.localScale = Vector3.zero;
            if (!string.IsNullOrEmpty(icon)) {
                passActiveTra.localScale = Vector3.one;
                lockTra.localScale = Vector3.zero;
                headIconSpr.spriteName = icon;
                // A locked stage with an icon is still shown, but its tag stays "0" and it does
                // not become curPassItem.
                if (lockFlag) {
                } else {
                    //这部分关卡可以选择
                    buttonEvent.Tag = "1";
                    Pass.Instance.curPassItem = this;
                }
            } else {
                // An unpassed stage without an icon collapses the whole node to zero scale.
                transform.localScale = Vector3.zero;
            }
        }
    }

    public void SetBox(bool passed, bool lockFlag, bool hide = false, string openName = "", string closeName = "") {
        transform.localScale = Vector3.one;
        passTra.localScale = Vector3.zero;
        boxTra.localScale = Vector3.one;
        // Empty names leave the current box textures unchanged.
        if (!string.IsNullOrEmpty(openName)) {
            boxOpenDy.SetTexture(openName);
        }
        if (!string.IsNullOrEmpty(closeName)) {
            boxCloseDy.SetTexture(closeName);
        }
        buttonEvent.Tag = "0";
        if (passed) {
            boxPassedTra.localScale = Vector3.one;
            boxActiveTra.localScale = Vector3.zero;
        } else {
            boxPassedTra.localScale = Vector3.zero;
            boxActiveTra.localScale = Vector3.one;
            if (lockFlag) {
                // A locked box shows its lock unless hide is set, in which case the whole node is
                // collapsed.
                if (!hide) {
                    lockTra.localScale = Vector3.one;
                } else {
                    transform.localScale = Vector3.zero;
                }
            } else {
                lockTra.localScale = Vector3.zero;
                //这部分关卡可以选择
                buttonEvent.Tag = "1";
                Pass.Instance.curBoxItem = this;
            }
        }
    }

    void OnDrag(Vector2 delta) {
        Pass.Instance.OnDrag(delta);
    }
}
