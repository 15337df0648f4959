/*
 * Builds one collapsible group of title rows from a ProfileTitleUIInfo.Tag by cloning copyItem
 * once per item under itemTra, and leaves the group collapsed. A click toggles the rows and the
 * plus and minus icons, then calls Profile.Instance.UpdateAllTitle. Spacing, BaseSpacing and
 * StateFlag expose the group's height and open state to other code.
 */
using UnityEngine;
using DG.Tweening;


public class ProfileTitleTagItem : MonoBehaviour
{
    public UILabel titleLab;
    public Transform itemTra;
    public GameObject copyItem;
    public UIPanelController panelCol;
    public Transform plusTra;
    public Transform minusTra;
    bool stateFlag = false;

    float baseSpacing = 45;

    public float BaseSpacing
    {
        get
        {
            return baseSpacing;
        }
    }
    float spacing = 45;
    public void SetInfo(ProfileTitleUIInfo.Tag tagInfo)
    {
        minusTra.localScale = Vector3.zero;
        titleLab.text = tagInfo.titleName;
        
        for (int i = 0; i < tagInfo.itemList.Count; i++)
        {
            GameObject childObj = Instantiate(copyItem) as GameObject;
            childObj.transform.parent = itemTra;
            childObj.transform.localScale = Vector3.one;
            // Rows stack downward 90 units apart, and spacing grows by 90 per row, so three items
            // give 45 + 270 = 315.
            childObj.transform.localPosition = new Vector3(0, i * -90, 0);
            spacing += 90;
            ProfileTitleItem templateItem = childObj.GetComponent<ProfileTitleItem>();
            templateItem.SetInfo(tagInfo.itemList[i]);
        }
        itemTra.localScale = Vector3.zero;
        stateFlag = false;
    }
    public float Spacing
    {
        get
        {
            return spacing;
        }
    }

    public bool StateFlag
    {
        get
        {
            return this.stateFlag;
        }
    }
    void SetItemState()
    {
        // A true stateFlag means the group is open, so the click hides its rows and shows the plus
        // icon; the flag flips afterwards.
        if (stateFlag)
        {
            itemTra.localScale = Vector3.zero;
            plusTra.localScale = Vector3.one;
            minusTra.localScale = Vector3.zero;
        }
        else
        {
            itemTra.localScale = Vector3.one;
            plusTra.localScale = Vector3.zero;
            minusTra.localScale = Vector3.one;
        }
        stateFlag = !stateFlag;
    }
    void OnClick()
    {
        // The state flips first, so StateFlag already holds the new state when UpdateAllTitle
        // runs.
        SetItemState();
        Profile.Instance.UpdateAllTitle();
    }
    void OnDrag(Vector2 delta)
    {
        this.panelCol.OnDrag(delta);
    }
}
