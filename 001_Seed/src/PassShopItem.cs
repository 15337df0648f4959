/*
 * Fills one shop slot: the fragment badge is shown or hidden, and exactly one of the can-buy and
 * can't-buy markers is shown.
 */
using UnityEngine;

public class PassShopItem : MonoBehaviour {

    public UISprite bgSpr;
    public DynamicTexture iconDy;
    public UILabel nameLab;
    public UILabel numbLab;
    public UILabel priceLab;
    public Transform fragmentTra;
    public Transform canBuyTra;
    public Transform cantBuyTra;

    public void SetInfo(string bg, string icon, string name, int numb, int price, bool fragment, bool canBuy) {
        bgSpr.spriteName = bg;
        iconDy.SetTexture(icon);
        nameLab.text = name;
        numbLab.text = numb.ToString();
        priceLab.text = price.ToString();
        if (fragment) {
            fragmentTra.localScale = Vector3.one;
        } else {
            fragmentTra.localScale = Vector3.zero;
        }
        // The two markers are kept exclusive, so the slot always shows a single purchase state.
        if (canBuy) {
            canBuyTra.localScale = Vector3.one;
            cantBuyTra.localScale = Vector3.zero;
        } else {
            canBuyTra.localScale = Vector3.zero;
            cantBuyTra.localScale = Vector3.one;
        }
    }
}
