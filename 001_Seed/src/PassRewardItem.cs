/*
 * Fills one reward slot of the opened box and stores the item identity in the button tag as
 * itemId,itemType; for example, 1001 and 3 give "1001,3".
 */
using UnityEngine;

public class PassRewardItem : MonoBehaviour {

    public UISprite bgSpr;
    public DynamicTexture iconDy;
    public UILabel numbLab;
    public UILabel nameLab;
    public Transform fragmentTra;
    public NGUIButtonEvent buttonEvent;

    public void SetInfo(string bg, string icon, int numb, string name, bool fragment, int itemId, int itemType) {
        bgSpr.spriteName = bg;
        iconDy.SetTexture(icon);
        numbLab.text = numb.ToString();
        nameLab.text = name;
        // fragmentTra is optional; when it is unassigned, the fragment flag is ignored.
        if (fragmentTra != null) {
            if (fragment) {
                fragmentTra.localScale = Vector3.one;
            } else {
                fragmentTra.localScale = Vector3.zero;
            }
        }
        buttonEvent.Tag = itemId + "," + itemType;
    }
}
