using UnityEngine;

/// <summary>
/// The monthly sign-in: a slot per day (a slot's id is its index), the pet of the month, and the
/// sign button, whose tag is the day that can be signed.
/// </summary>
public class Sign : MonoBehaviour
{
    public static Sign Instance = null;

    public Transform Model;
    public UILabel title;
    public UILabel petName;
    public UILabel tipsText;
    public NGUIButtonEvent signButton;
    public Transform focus;
    public SignItem[] items = new SignItem[31];

    void Awake()
    {
        Instance = this;
        for (int i = 0; i < items.Length; i++)
        {
            items[i].id = i;
        }
    }

    public SignItem GetItemByIndex(int index)
    {
        return index < items.Length ? items[index] : null;
    }

    public void setTitle(string text)
    {
        title.text = text;
    }

    public void setPetName(string name)
    {
        petName.text = name;
    }

    public void setTipsText(string text)
    {
        tipsText.text = text;
    }

    public void setSignTag(string tag)
    {
        signButton.Tag = tag;
    }

    /// <summary>
    /// Marks the day index; nothing before the first day.
    /// </summary>
    public void UpdateFocusSign(int index)
    {
        focus.gameObject.SetActive(index >= 0);
        if (index >= 0)
        {
            focus.position = items[index].transform.position;
        }
    }
}
