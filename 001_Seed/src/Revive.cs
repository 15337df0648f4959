using UnityEngine;

/// <summary>
/// The revive dialog: the Normal page while revives are left, else the Failed page.
/// </summary>
public class Revive : MonoBehaviour
{
    public static Revive Instance = null;

    public Transform Normal;
    public Transform Failed;
    public UILabel ReviveTimes;
    public UILabel ReviveRemainTime;
    public UILabel Remainyuanbao;

    private bool canRevive;

    void Awake()
    {
        Instance = this;
    }

    public bool CanRevive
    {
        get { return canRevive; }
        set
        {
            canRevive = value;
            Normal.gameObject.SetActive(value);
            Failed.gameObject.SetActive(!value);
        }
    }

    public void Set_Remainyuanbao(string num)
    {
        Remainyuanbao.text = num;
    }
}
