using UnityEngine;

/// <summary>
/// The free stamina gift: the amount, the time period, and inside the period the time left and
/// the receive button.
/// </summary>
public class ReceiveStamina : MonoBehaviour
{
    public static ReceiveStamina Instance = null;

    public UILabel staminaLab;
    public UILabel periodLab;
    public UILabel timeLab;
    public NGUIButtonEvent receiveBtn;

    void Awake()
    {
        Instance = this;
    }

    public void SetStaminaValue(int value, bool isObjectTime)
    {
        staminaLab.text = value.ToString();
        timeLab.gameObject.SetActive(isObjectTime);
        receiveBtn.ButtonEnable = isObjectTime;
    }

    public void SetPeriod(string period)
    {
        periodLab.text = period;
    }

    public void SetTime(string time)
    {
        timeLab.text = time;
    }
}
