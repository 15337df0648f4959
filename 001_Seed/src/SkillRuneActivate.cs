using UnityEngine;

/// <summary>
/// Activating a skill rune: the rune before and after, the item it costs and the chance.
/// </summary>
public class SkillRuneActivate : MonoBehaviour
{
    public static SkillRuneActivate Instance = null;

    public UISprite[] Icon = new UISprite[2];
    public UISprite[] IconBg = new UISprite[2];
    public string[] iconBgs;		//by career, 0 for none
    public DynamicTexture runeItemIcon;
    public UISprite runeItemIconBg;
    public UILabel itemNum;
    public UILabel odds;

    void Awake()
    {
        Instance = this;
    }

    public void SetItemIconBg(int index, int career)
    {
        IconBg[index].spriteName = iconBgs[career];
    }
}
