/*
 * Star-detail popup with three attribute rows. SetInfo fills the rows and decides whether the
 * update button is enabled. The active-result and update sub-panels are toggled separately from
 * the popup itself, each by scale.
 */
using UnityEngine;

public class ConstellationStarInfo : MonoBehaviour {



    public ConstellationStarInfoAtt[] att = new ConstellationStarInfoAtt[3];

    public Transform activeTra;
    public UILabel activeResLab;

    public Transform updateTra;
    public NGUIButtonEvent updateButton;

    /// <summary>
    /// info must have at least 3 entries. The button is enabled only when more rows are active than
    /// locked: 2 active and 1 locked enables it, while 1 active and 1 locked does not.
    /// </summary>
    public void SetInfo(ConstellationUIInfo.StarAtt[] info)
    {
        int nowActiveNumb = 0;
        int nowLockNumb = 0;
        for (int i = 0; i < 3; i++)
        {
            att[i].SetInfo(info[i].isActive,info[i].islock,info[i].curValue,info[i].valueMax,info[i].valueMin,info[i].name);
            if (info[i].isActive)
            {
                nowActiveNumb ++;
            }
            if (info[i].islock)
            {
                nowLockNumb ++;
            }
        }

        bool b = false;

        if (nowActiveNumb > nowLockNumb)
        {
            b = true;
        }
        SetUpdateButtonEnable(b);
    }

    public void SetEnable(bool flag)
    {
        if (flag)
        {
            gameObject.transform.localScale = Vector3.one;
        }
        else
        {
            gameObject.transform.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// The value is written only when showing. Hiding leaves the label's old text in place.
    /// </summary>
    public void SetActiveTraEnable(bool flag, int value = 0)
    {
        if (flag)
        {
            activeResLab.text = value.ToString();
            activeTra.localScale = Vector3.one;
        }
        else
        {
            activeTra.localScale = Vector3.zero;
        }
    }

    public void SetUpdateTraEnable(bool flag)
    {
        if (flag)
        {
            updateTra.localScale = Vector3.one;
        }
        else
        {
            updateTra.localScale = Vector3.zero;
        }
    }

    void SetUpdateButtonEnable(bool flag)
    {
        updateButton.ButtonEnable = flag;
    }
}
