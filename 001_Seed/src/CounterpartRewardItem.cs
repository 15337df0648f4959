/*
 * One reward slot: an icon texture, count, name, chip marker, and background and rarity sprites,
 * plus a gray tint for claimed rewards.
 */
using System.Timers;
using UnityEngine;

public class CounterpartRewardItem : MonoBehaviour
{
    public DynamicTexture Icon;
    public UILabel Num;
    public UILabel Name;
    public GameObject Chip;
    public UISprite bg;
    public UISprite rareIcon;

    public void setIcon(string iconName)
    {
        Icon.SetTexture(iconName);
    }

    public void setName(string name)
    {
        Name.text = name;
    }

    public void setNum(string num)
    {
        // Counts are shown with an x prefix, so "5" becomes "x5".
        Num.text = "x" + num;
    }

    public void setChip(bool active)
    {
        Chip.SetActive(active);
    }

    public void SetRare(string rare, bool isEquip = true)
    {
        // isEquip defaults to true, so a caller that omits it shows the rarity whenever the rarity
        // is not empty.
        if (string.IsNullOrEmpty(rare) || !isEquip)
        {
            rareIcon.enabled = false;
        }
        else
        {
            rareIcon.enabled = true;
            rareIcon.spriteName = rare;
        }
    }

    public void SetBg(string bgName)
    {
        bg.spriteName = bgName;
    }

    public void SetRewardGray()
    {
        // Half-intensity gray at full opacity, applied as a tint to every part. Chip must carry a
        // UISprite component.
        Color color = new Color();
        color.r = 0.5f;
        color.g = 0.5f;
        color.b = 0.5f;
        color.a = 1;

        Icon.mColor = color;
        Chip.GetComponent<UISprite>().color = color;
        Num.color = color;
        Name.color = color;
        bg.color = color;
        rareIcon.color = color;
    }
}
