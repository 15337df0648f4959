/*
 * Fills one row of a profile title list from a ProfileTitleUIInfo.Item and shows either its text
 * name or its icon, hiding the other by scaling it to zero. SetInfo must run before SetEnable,
 * because SetEnable compares against the id that SetInfo stores. Drags on the row are passed to
 * the shared panel controller so the list still scrolls.
 */
using UnityEngine;
using DG.Tweening;

public class ProfileTitleItem : MonoBehaviour
{
    public DynamicTexture iconSpr;
    public UILabel nameLab;
    public NGUIButtonEvent buttonEvent;
    public NGUIButtonEvent enableButtonEvent;
    int id;
    public Transform enableButtonTra;
    public Transform disableButtonTra;

    public UIPanelController panelCol;
    public void SetInfo(ProfileTitleUIInfo.Item info)
    {
        // The tag packs id and disableTime as "id,time", so id 7 with time 0 gives "7,0".
        buttonEvent.Tag = info.titleId.ToString() + "," + info.disableTime.ToString();
        if (enableButtonEvent != null)
        {
            enableButtonEvent.Tag = info.titleId.ToString();
        }
        id = info.titleId;
        // Both start hidden, so a resType other than 1 or 2 leaves the row with no name and no
        // icon.
        iconSpr.transform.localScale = Vector3.zero;
        nameLab.transform.localScale = Vector3.zero;
        if (info.resType == 1)
        {
            nameLab.text = info.resName;
            nameLab.transform.localScale = Vector3.one;
        }
        else if (info.resType == 2)
        {
            iconSpr.SetTexture(info.resName);
            iconSpr.transform.localScale = Vector3.one;
        }
        else if (info.resType == 3)
        {
            
        }
    }

    public void SetEnable(int selectId)
    {
        // The selected title shows its disable button and hides the enable one.
        if (selectId == id)
        {
            enableButtonTra.localScale = Vector3.zero;
            disableButtonTra.localScale = Vector3.one;
        }
        else
        {
            enableButtonTra.localScale = Vector3.one;
            disableButtonTra.localScale = Vector3.zero;
        }
    }

    void OnDrag(Vector2 delta)
    {
        this.panelCol.OnDrag(delta);
    }
}
