using UnityEngine;

/// <summary>
/// A number pad for a room number; the enter button carries the number typed.
/// </summary>
public class TeamNumberInput : MonoBehaviour
{
    public static TeamNumberInput Instance = null;

    public UILabel numberLab;
    public NGUIButtonEvent enterBtn;

    private string number = string.Empty;

    void Awake()
    {
        Instance = this;
    }

    public void addNumber(int digit)
    {
        SetNumber(number + digit);
    }

    public void minusNumber()
    {
        if (number.Length > 0)
        {
            SetNumber(number.Substring(0, number.Length - 1));
        }
    }

    private void SetNumber(string value)
    {
        number = value;
        numberLab.text = value;
        enterBtn.Tag = value;
    }
}
