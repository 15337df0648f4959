using UnityEngine;

/// <summary>
/// The exceed-limit result. The damage of this fight counts up into the total over duration
/// seconds; the dialog can be closed once it has.
/// </summary>
public class ExceedLimitFinish : MonoBehaviour
{
    public static ExceedLimitFinish Instance = null;

    public UILabel title;
    public GameObject recordTra;	//no next tier: the record layout
    public GameObject nextTra;
    public UILabel lv;
    public UILabel nextLv;
    public UILabel hurtTotal;
    public UILabel curHurt;
    public UILabel nextHurtTotal;
    public int numHurtTotal;
    public int numCurHurt;
    public bool canFinish = false;
    public float duration = 1;

    private float time = 0;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (canFinish)
        {
            return;
        }
        time += Time.deltaTime;
        float rate = Mathf.Clamp01(time / duration);
        int hurt = (int)(numCurHurt * rate);
        curHurt.text = hurt.ToString();
        hurtTotal.text = (numHurtTotal - numCurHurt + hurt).ToString();
        canFinish = rate >= 1;
    }

    public void SetTitle(string str)
    {
        title.text = str;
    }

    public void SetRecord(bool isRecord)
    {
        recordTra.SetActive(isRecord);
        nextTra.SetActive(!isRecord);
    }
}
