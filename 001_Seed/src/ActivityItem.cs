/*
 * One row in an activity list. Each setter pushes a single value into its label, texture or
 * object, and drags are forwarded to an optional ScrollViewController.
 */
using UnityEngine;
public class ActivityItem : MonoBehaviour 
{
   
    public DynamicTexture icon;            //图标
    public GameObject newTag;              //新开页签标记
    public UILabel activityName;           //活动名称
    public UILabel doubleTag;              //双倍标记
    public GameObject openObj;             //活动是否开启
    public GameObject unOpenObj;
    public UILabel activityTime;           //活动时间点
    public UILabel activityRemainTime;     //活动倒计时
    public UILabel activityDate;           //活动日期
    public UILabel activityDescripe;       //活动说明
    public ScrollViewController controller;

    float timer;
    int remainTime;                 //剩余时间
    bool timing;  

    /// <summary>
    /// Does nothing when no controller is assigned.
    /// </summary>
    public void OnDrag(Vector2 delta)
    {
        if (controller != null)
        {
            controller.OnDrag(delta);
        }
    }

    public void setIcon(string iconName)
    {
        icon.SetTexture(iconName);
    }

    public void setNewTagActive(bool active)
    {
        newTag.SetActive(active);
    }

    public void setActivityName(string name)
    {
        activityName.text = name;
    }

    public void setDoubleTagActive(float multiple)
    {
        // The tag shows only for multiples above 1: 2 shows it, while 1 or 0.5 hide it.
        doubleTag.gameObject.SetActive(multiple > 1);
    }

    public void setActivityOpen(bool open)
    {
        // openObj and unOpenObj are always set opposite, so exactly one of them shows.
        openObj.SetActive(open);
        unOpenObj.SetActive(!open);
    }

    public void setActivityTime(string time)
    {
        activityTime.text = time;
    }

    public void setActivityRemainTime(int time)
    {
        // A time of zero or less hides the label, but its text is still updated from FormatTime.
        activityRemainTime.gameObject.SetActive(time > 0);
        activityRemainTime.text = Seed.CommonTools.FormatTime(time);
    }

    public void setActivityDate(string date)
    {
        activityDate.text = date;
    }

    public void setActivityDescripe(string descripe)
    {
        activityDescripe.text = descripe;
    }
}
