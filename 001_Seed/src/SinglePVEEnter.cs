using UnityEngine;

/// <summary>
/// Entering a single PVE stage: its name, the stamina, and matching (the match button, or the
/// time matched so far).
/// </summary>
public class SinglePVEEnter : MonoBehaviour
{
    public static SinglePVEEnter Instance = null;

    public UILabel customName;
    public UILabel staminaNum;
    public GameObject matchButton;
    public GameObject matching;
    public UILabel matchTime;

    void Awake()
    {
        Instance = this;
    }

    public void setCustomName(string name)
    {
        customName.text = name;
    }

    public void setStaminaNum(string num)
    {
        staminaNum.text = num;
    }

    public void setMatchState(bool match)
    {
        matchButton.SetActive(!match);
        matching.SetActive(match);
    }

    public void setMatchTime(string time)
    {
        matchTime.text = time;
    }
}
