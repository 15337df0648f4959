/*
 * Fills the tower entry screen through its static Instance, which Awake sets and OnDestroy clears.
 * Most methods copy a string into a label or a texture name into the icon. The strength bar turns
 * a current/max pair into a sprite width. Floor buttons are cloned from a template into a
 * ScrollViewController list. Each paired show method sets two objects to opposite states, so one
 * of the default/selected floor labels is active, and likewise one of the open/close buttons.
 */
using UnityEngine;

public class SamsaraTowerEnter : MonoBehaviour
{
    [SerializeField]
    private SamsaraTowerFloorItem floorItem;
    [SerializeField]
    private DynamicTexture activityIcon;
    [SerializeField]
    private UILabel openTime;
    [SerializeField]
    private UILabel towerDescribe; 
    [SerializeField]
    private UILabel timeTitle;
    [SerializeField]
    private UILabel remainTime;
    [SerializeField]
    private UILabel currentFloor;
    [SerializeField]
    private UILabel defaultFloor;
    [SerializeField]
    private UILabel selectFloor;
    [SerializeField]
    private UISprite strengthBar;
    [SerializeField]
    private UILabel strengthProgress;
    [SerializeField]
    private GameObject floorsObj;
    [SerializeField]
    private GameObject buttonOpen;
    [SerializeField]
    private GameObject buttonClose;
    [SerializeField]
    private ScrollViewController controller;

    /// <summary>
    /// Fetched from the bar's transform on first use and reused after that.
    /// </summary>
    private PercentToVal strengthPercent;

    public static SamsaraTowerEnter Instance = null;
    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    public void SetActivityIcon(string icon)
    {
        this.activityIcon.SetTexture(icon);
    }

    public void SetOpenTime(string time)
    {
        this.openTime.text = time;
    }

    public void SetTowerDescribe(string descripe)
    {
        this.towerDescribe.text = descripe;
    }

    public void SetTimeTitle(string text)
    {
        this.timeTitle.text = text;
    }

    public void SetRemainTime(string time)
    {
        this.remainTime.text = time;
    }

    public void SetCurrentFloor(string level)
    {
        this.currentFloor.text = level;
    }

    public void ShowSelectFloor(bool show)
    {
		selectFloor.gameObject.SetActive (show);
		defaultFloor.gameObject.SetActive (!show);
    }

    public void SetSelectFloor(int floor)
    {
        this.selectFloor.text = floor.ToString();
    }

    /// <summary>
    /// Example: current 30 and max 120 show the label 30/120 and size the bar for 0.25 through
    /// PercentToVal.
    /// </summary>
    public void SetStrengthBarProgress(int current, int max)
    {
        if (null == strengthPercent)
        {
            strengthPercent = strengthBar.transform.GetComponent<PercentToVal>();
        }

        SetProgressBarValue(strengthBar, strengthPercent, current, max);
        strengthProgress.text = current + "/" + max;
    }

    private void SetProgressBarValue(UISprite bar, PercentToVal val, int current, int max)
    {
        // A current above max clamps to a full bar. max 0 with a non-zero current divides to
        // infinity, which also clamps to 1.
        float percent = (float)current / (float)max;
        if (percent > 1)
        {
            percent = 1;
        }

        // A zero current hides the bar instead of giving it a width.
        if (current == 0)
        {
            bar.enabled = false;
        }
        else
        {
            bar.enabled = true;
            // The value that GetVal returns for the fraction is truncated to an int width.
            int width = (int)val.GetVal(percent);
            bar.width = width;
        }
    }

    public void ShowFloors(bool show)
    {
        floorsObj.SetActive(show);
    }

    public void ShowButtonOpen(bool show)
    {
        buttonOpen.SetActive(show);
        buttonClose.SetActive(!show);
    }

    /// <summary>
    /// The clone is activated, its position is reset to zero, and it is added to the controller's
    /// list. SetFloorLab then puts the floor number in both the label and the button's Tag.
    /// </summary>
    public void AddFloorItem(int floorNumber)
    {
        GameObject item = Instantiate(floorItem.gameObject) as GameObject;
        item.transform.parent = controller.transform;
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = Vector3.zero;
        item.SetActive(true);
        controller.addItem(item.transform, false, false);
        SamsaraTowerFloorItem floor = item.GetComponent<SamsaraTowerFloorItem>();
        floor.SetFloorLab(floorNumber);
    }

    public void ResetFloors()
    {
        controller.setFirstItemToTop();
    }
}
