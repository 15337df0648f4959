/*
 * Hands a click to the parent NGUIChoose, which makes this the only checked item.
 */
using UnityEngine;

public class NGUIChooseItem : MonoBehaviour {

    public NGUIChoose ParentTarget;
    public Transform EffectTarget;
    public bool isTureChecked = false;

    void OnClick()
    {
        if (ParentTarget != null)
        {
            ParentTarget.ClickItem(this);
        }
    }
}
