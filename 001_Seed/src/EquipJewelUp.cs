using UnityEngine;
using Seed;

/// <summary>
/// Upgrading a jewel: the jewel and how many of it are owned and needed.
/// </summary>
public class EquipJewelUp : MonoBehaviour
{
    public static EquipJewelUp Instance = null;

    public DynamicTexture Icon;
    public UISprite bg;
    public UILabel Namelabel;
    public UILabel CostNumLab;

    void Awake()
    {
        Instance = this;
    }

    public void SetQuality(int quality)
    {
        bg.spriteName = CommonTools.GetItemQualityBg(quality);
    }
}
