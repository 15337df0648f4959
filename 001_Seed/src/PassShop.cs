/*
 * Singleton for the shop panel: labels for gem count and refresh countdown, a refresh price tip,
 * and a fixed set of item slots filled from a list.
 */
using UnityEngine;
using System.Collections.Generic;

public class PassShop : MonoBehaviour {

    public UILabel resLab;
    public UILabel updateTimeLab;
    public Transform updateTipTra;
    public UILabel updatePriceLab;
    public PassShopItem[] item = new PassShopItem[6];

    public static PassShop Instance = null;
    void Awake() {
        Instance = this;
    }

    /// <summary>
    /// 设置商店刷新倒计时
    /// </summary>
    public void SetUpdateTime(string time) {
        updateTimeLab.text = time;
    }

    /// <summary>
    /// 设置宝石数
    /// </summary>
    public void SetRes(int value) {
        resLab.text = value.ToString();
    }

    /// <summary>
    /// 设置更新提示
    /// </summary>
    public void ShowUpdateTip(bool isShow, int updatePrice = 0) {
        if (isShow) {
            updateTipTra.localScale = Vector3.one;
            updatePriceLab.text = updatePrice.ToString();
        } else {
            updateTipTra.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// 设置道具信息
    /// </summary>
    public void SetItem(List<PassUIInfo.Item> itemList) {
        // Loops over the slots, not the list, so itemList needs at least item.Length entries (six
        // by default); extra entries are ignored.
        for (int i = 0; i < item.Length; i++) {
            item[i].SetInfo(itemList[i].bg, itemList[i].icon, itemList[i].name, itemList[i].numb, itemList[i].price, itemList[i].fragment, itemList[i].canBuy);
        }
    }
}
