/*
 * Drives a progress bar and a "cur/need" label. SetTreeProgress turns the two values into a ratio
 * and asks the PercentToVal on the bar for a width. The PercentToVal is looked up on demand in
 * both Start and SetTreeProgress, so progress can be set before Start runs.
 */
using UnityEngine;

/// <summary>
/// 总目标爱心进度条脚本
/// </summary>
public class TreeBarControl : MonoBehaviour {
    public UISprite progressBar;
    public UILabel numLabel;

    private PercentToVal Change;

    public string NumLabel {
        set {
            numLabel.text = value;
        }
    }

	
	// Use this for initialization
	void Start () {
	    if(null == Change)
        {
            Change = progressBar.transform.GetComponent<PercentToVal>();
        }
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary> 设置进度条 </summary>
    /// <param name="curVal">当前值</param>
    /// <param name="needVal">总值</param>
    public void SetTreeProgress(int curVal, int needVal)
    {
        if (null == Change)
        {
            Change = progressBar.transform.GetComponent<PercentToVal>();
        }
        
        // A total of zero hides the bar and shows "-/-", so a zero divisor never reaches the ratio
        // below.
        if(needVal == 0)
        {
            progressBar.enabled = false;
            numLabel.text = "-/-";
            return;
        }

        // Example: 3 of 12 gives 0.25, which is passed to GetVal; the width returned is cut to an
        // int.
        float per = (float)curVal / needVal;
        // A current value of zero hides the bar instead of giving it a width.
        if(curVal == 0)
        {
            progressBar.enabled = false;
        }
        else
        {
            progressBar.enabled = true;
            int width = (int)Change.GetVal(per);
            progressBar.width = width;
        }

        numLabel.text = curVal.ToString() + "/" + needVal.ToString();
    }
}
