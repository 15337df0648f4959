/*
 * Publishes the secret shop screen as a static Instance in Awake; Init hands the shop item list to
 * objCot, which builds the entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class SecretShop : MonoBehaviour
{
    public static SecretShop Instance = null;
    public ShopObjsController objCot;
    public UILabel diamondText;
    private List<ShopResTag> resTagList = new List<ShopResTag>();
    private void Awake()
    {
        Instance = this;
    }

    public void Init(List<ShopUIInfo.ItemUIInfo> itemList)
    {
        objCot.SetShopItem(itemList);
    }
}
