/*
 * Wraps the widgets of one item slot. SetIcon, SetIcon2 and SetDesc disable their widget when
 * given an empty string instead of assigning it. SetCount and SetCost show blank text for zero.
 */
using UnityEngine;

public class TreatItem : MonoBehaviour {
    public int id;

    public UISprite LockBg;
    public UISprite Icon;

    public UILabel Cost;
    public UILabel Count;
    public UILabel Desc;
    public UILabel Coin;

    public UISprite CostBg;
    public UISprite nextIcon;
    public UISprite Icon2;


    public GameObject Item;
    public GameObject TenButton;
    public GameObject CoinObj;
    public GameObject Effect;

    public void SetIcon(string iconName) {
        // The == test is value equality on strings. Only "" hides the icon; a null name goes to
        // the else branch and is assigned.
        if (string.Empty == iconName) {
            Icon.enabled = false;
        }
        else {
            Icon.spriteName = iconName;
            Icon.enabled = true;
        }
    }

    public void SetIcon2(string iconName) {
        if (string.Empty == iconName) {
            Icon2.enabled = false;
        }
        else {
            Icon2.spriteName = iconName;
            Icon2.enabled = true;
        }
    }

    public void SetNextIcon(bool bShow) {
        if (!bShow) {
            // Both the GameObject and the widget are toggled, so showing it later needs both
            // turned back on, as the else branch does.
            nextIcon.gameObject.SetActive(false);
            nextIcon.enabled = false;
            
        }
        else {
            nextIcon.gameObject.SetActive(true);
            nextIcon.enabled = true;
        }
    }

    public void SetDesc(string desc) {
        if (string.Empty == desc) {
            Desc.enabled = false;
        }
        else {
            Desc.text = desc;
            Desc.enabled = true;
        }
    }

    public void SetCount(int val) {
        // Example: SetCount(0) blanks the label, SetCount(3) shows "3", and negative values are
        // shown as they are.
        if (val == 0) {
            Count.text = string.Empty;
            return;
        }
        Count.text = val.ToString();
    }

    public void SetCost(int val) {
        if (val == 0) {
            Cost.text = string.Empty;
            return;
        }
        Cost.text = val.ToString();
    }

    public void SetState(bool bActive) {
        if (bActive) {
            // Only this component's enabled flag changes. The GameObject and its child widgets
            // stay as they are.
            this.enabled = true;
        }
        else {
            this.enabled = false;
        }
    }
}
