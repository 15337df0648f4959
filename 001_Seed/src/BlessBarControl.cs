/*
 * Shows a blessing counter as "cur/need" text and a bar whose width comes from PercentToVal.
 */
using UnityEngine;

public class BlessBarControl : MonoBehaviour
{
    public UISprite progressBar;    //进度
    public UILabel numLabel;        //个数

    //祝福数
    public UILabel blessLabel;

    #region
    private PercentToVal Change;

    public string NumLabel
    {
        set
        {
            numLabel.text = value;
        }
    }

    public string BlessLabel
    {
        set
        {
            blessLabel.text = value;
        }
    }
    #endregion

    void Start()
    {
        if (null == Change) Change = progressBar.transform.GetComponent<PercentToVal>();
    }

    void Update()
    {

    }

    #region
    public void SetBlessProgress(int curVal, int needVal)
    {
        // Fetched here as well in case this runs before Start.
        if (null == Change) Change = progressBar.transform.GetComponent<PercentToVal>();

        float per = (float)curVal / (float)needVal;

        // A count of zero hides the bar. Otherwise cur/need, for example 3/10 = 0.3, goes through
        // GetVal to set the width.
        if (curVal == 0)
        {
            progressBar.enabled = false;
        }
        else
        {
            progressBar.enabled = true;

            int val = (int)Change.GetVal(per);

            progressBar.width = val;
        }

        numLabel.text = curVal.ToString() + "/" + needVal.ToString();
    }
    #endregion
}
