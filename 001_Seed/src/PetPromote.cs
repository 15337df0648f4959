/*
 * Singleton view for the pet promotion panel. It switches between VIP and non-VIP layouts and
 * draws a success-rate bar with a percent label.
 */
using UnityEngine;

public class PetPromote : MonoBehaviour
{
    public static PetPromote Instance = null;

    void Awake()
    {
        Instance = this;
    }
    
    public UISprite progressBar;
    public UILabel PercentLab;
    public DynamicTexture CostIcon;
    public UILabel CostNumLab;
    public UILabel Coin;
    public UISprite CheckUseCoin;
    public UILabel NeedVipLevel;
    public GameObject NoVipObj;
    public GameObject VipObj;
    public Transform HintTran;

    public void SetPrivileged(bool isVip, string needPrivileged)
    {
        if (isVip)
        {
            NoVipObj.SetActive(false);
            VipObj.SetActive(true);
        }
        else
        {
            NoVipObj.SetActive(true);
            VipObj.SetActive(false);
            NeedVipLevel.text = needPrivileged;
        }
    }

    /// <summary>
    /// rate is a whole percent: 35 becomes 0.35, which the bar's PercentToVal component turns into
    /// a width, truncated to int. A rate of 0 hides the bar outright, and the label reads "35%".
    /// </summary>
    public void SetSuccessRate(int rate)
    {
        float percent = rate / 100f;

        if (rate == 0)
        {
            progressBar.enabled = false;
        }
        else
        {
            progressBar.enabled = true;
            PercentToVal toVal = progressBar.transform.GetComponent<PercentToVal>();
            int offset = (int)toVal.GetVal(percent);
            progressBar.width = offset;
        }

        PercentLab.text = rate.ToString() + "%";
    }
}
