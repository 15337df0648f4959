/*
 * Fills an equipment tip panel through simple setters, and grows the tip's border and background
 * to fit long description text.
 */
using UnityEngine;
/// <summary>
/// 装备提示
/// </summary>
public class EquipTips : MonoBehaviour {

    [SerializeField]
    private DynamicTexture equipIcon;///装备图标
    [SerializeField]
    private UILabel equipName;///装备名字
    [SerializeField]
    private UISprite equipRare;///装备星级
    [SerializeField]
    private UISprite equipBg;///装备背景
    [SerializeField]
    private UILabel equipTips;///装备信息
    [SerializeField]
    private UISprite tipsBorder;///提示边框背景
    [SerializeField]
    private UISprite tipsBg;///tips背景

   
    public void SetEquipIcon(string icon)
    {
        equipIcon.SetTexture(icon);
    }
    public void SetEquipName(string name)
    {
        equipName.text = name;
    }
    public void SetEquipRare(int quality,bool isEquip)
    {
        equipRare.gameObject.SetActive(isEquip);
        // Builds the sprite name from the number, so quality 3 gives "icon_rare3"; the name is set
        // even when the sprite is hidden.
        equipRare.spriteName = "icon_rare"+quality;
    }
    public void SetEquipBg(string bg)
    {
        equipBg.spriteName = bg;
    }
    public void SetEquipTips(string tips)
    {
        equipTips.text = tips;
        // Only text taller than 108 resizes the panel, and smaller text never shrinks it back. For
        // example, height 150 gives a border of 244 and a background of 229.
        if(equipTips.height > 108)
        {
            tipsBorder.height = equipTips.height+94;
            tipsBg.height = equipTips.height + 79;
        }
         
    }
}
