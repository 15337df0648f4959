/*
 * Singleton view for upgrading a pet skill, holding the widgets that callers fill directly.
 */
using UnityEngine;

public class PetSkillUp : MonoBehaviour
{
    public static PetSkillUp Instance = null;

    void Awake()
    {
        Instance = this;
    }

    public UILabel Namelabel;
    public UISprite NameBg;
    public UISprite Icon;

    public UILabel Levellabel;
    public UILabel Describelabel;
    public UILabel DescribeNextlabel;

    public UILabel Moneylab;
    public UISprite MoneyIcon;

    public UILabel Essencelab;
    public Transform HintTran;


    public void SetName(string name)
    {
        Namelabel.text = name;
        NameBg.width = Namelabel.width + 60;
    }

    public void SetMoney(string moneyStr)
    {
        Moneylab.text = moneyStr;
        Vector3 pos = MoneyIcon.transform.localPosition;
        // Keeps the icon beside the text: x is -146 plus the label width, so an 80-unit label puts
        // the icon at -66.
        pos.x = -146 + Moneylab.width;
        MoneyIcon.transform.localPosition = pos;
    }
}
