/*
 * Shows one fighter card. SetPlayerInfo writes a leader's name, sprite icon, level and bar fills,
 * while SetPetInfo either fills a pet card through a dynamic texture or hides it by scaling
 * baseTra to zero.
 */
using UnityEngine;

public class PassInfoSoldier : MonoBehaviour {

    public UISprite bgSpr;
    public UISprite iconSpr;
    public DynamicTexture iconDy;
    public UILabel nameLab;
    public UILabel levelLab;
    public UISprite hpSpr;
    public UISprite mpSpr;
    public Transform baseTra;

    public void SetPlayerInfo(string name, string icon, string lv, float hp, float mp) {
        nameLab.text = name;
        iconSpr.spriteName = icon;
        levelLab.text = lv;
        // hp and mp are used directly as fill amounts, so they are fractions: 0.5 shows a half
        // bar.
        hpSpr.fillAmount = hp;
        mpSpr.fillAmount = mp;
    }

    public void SetPetInfo(bool isShow, string bg = "", string icon = "", string level = "", float hp = 0) {
        if (isShow) {
            baseTra.localScale = Vector3.one;
            bgSpr.spriteName = bg;
            iconDy.SetTexture(icon);
            hpSpr.fillAmount = hp;
            levelLab.text = level;
        } else {
            baseTra.localScale = Vector3.zero;
        }
    }
}
