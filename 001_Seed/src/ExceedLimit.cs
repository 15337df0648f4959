using UnityEngine;

/// <summary>
/// The exceed-limit boss: its model, the damage ranking and log, the rewards of the current and
/// the next tier, the pets that raise the damage and the attempts left.
/// </summary>
public class ExceedLimit : MonoBehaviour
{
    public static ExceedLimit Instance = null;

    public Transform Model;
    public UILabel bossName;
    public ExceedLimitRankItems exceedLimitRankItems;
    public UILabel useRank;
    public UILabel useName;
    public UILabel useHurt;
    public UILabel[] Desc;
    public UILabel times;
    public UILabel remainTime;
    public NGUIButtonEvent goBtn;

    public GameObject curAward;
    public GameObject nextAward;
    public DynamicTexture[] curAwardIcons = new DynamicTexture[2];
    public UILabel[] curAwardNums = new UILabel[2];
    public DynamicTexture[] nextAwardIcons = new DynamicTexture[2];
    public UILabel[] nextAwardNums = new UILabel[2];

    public UILabel[] petNames;
    public DynamicTexture[] petIcons;
    public UISprite[] petBgs;
    public UILabel[] petDescs;

    void Awake()
    {
        Instance = this;
    }

    public void SetUseInfo(int rank, string name, long hurt)
    {
        useRank.text = rank.ToString();
        useName.text = name;
        useHurt.text = hurt.ToString();
    }

    /// <summary>
    /// awardType 1: there is no next tier; 0: there is no current one; 2: both show.
    /// </summary>
    public void IsTopRank(int awardType)
    {
        curAward.SetActive(awardType != 0);
        nextAward.SetActive(awardType != 1);
    }

    public void SetCurRankInfo(int index, string icon, int num)
    {
        curAwardIcons[index].SetTexture(icon);
        curAwardNums[index].text = num > 0 ? num.ToString() : string.Empty;
    }

    public void SetNextRankInfo(int index, string icon, int num)
    {
        nextAwardIcons[index].SetTexture(icon);
        nextAwardNums[index].text = num > 0 ? num.ToString() : string.Empty;
    }

    public void SetPetInfo(int index, string name, string icon, string bg, string desc)
    {
        petNames[index].text = name;
        petIcons[index].SetTexture(icon);
        petBgs[index].spriteName = bg;
        petDescs[index].text = desc;
    }

    public void SetGo(bool canGo)
    {
        goBtn.ButtonEnable = canGo;
    }

    public void ShowRemainTime(bool show)
    {
        remainTime.gameObject.SetActive(show);
    }
}
