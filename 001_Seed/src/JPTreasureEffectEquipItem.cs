/*
 * References to an equipment cell's icon, name, rarity sprite, count and background, with no
 * behaviour of its own.
 */
using UnityEngine;

public class JPTreasureEffectEquipItem : MonoBehaviour {

    #region define parameter

    public DynamicTexture icon;
    public UILabel name;
    public UISprite rareIcon;
    public UILabel num;
    public UISprite bg;
    #endregion
    #region define property

    #endregion
    #region define function


    #endregion
}
