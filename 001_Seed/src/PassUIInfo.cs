/*
 * Plain data holders the Pass screens read: Soldier for a fighter card, MapItem for a map node,
 * Item for both reward and shop slots, and PassInfo for the battle preview. Strings start empty,
 * and PassInfo creates its soldiers and lists, so readers get no null members unless a caller
 * assigns one.
 */
using UnityEngine;
using System.Collections.Generic;

public class PassUIInfo {

    public class Soldier {
        public float hp;
        public float mp;
        public string name = string.Empty;
        public string icon = string.Empty;
        public string bg = string.Empty;
        public string level = string.Empty;
    }

    public class MapItem {
        public int id;
        /// <summary>
        /// Design position on the 1136x640 base; Pass multiplies it by the screen ratios.
        /// </summary>
        public Vector3 pos = Vector3.zero;
        /// <summary>
        /// Pass treats an entry with isActive false as locked.
        /// </summary>
        public bool isActive;
        public bool isPass;
        public bool hide;
        public string headIcon = string.Empty;
        public string openName = string.Empty;
        public string closeName = string.Empty;
    }

    public class Item {
        public int numb;
        public int itemId;
        public int itemType;
        public int price;
        public bool fragment;
        public bool canBuy;
        public string bg = string.Empty;
        public string icon = string.Empty;
        public string name = string.Empty;
    }

    public class PassInfo {
        public Soldier enemyPlayer = new Soldier();
        public List<Soldier> enemyPet = new List<Soldier>();
        public Soldier minePlayer = new Soldier();
        public List<Soldier> minePet = new List<Soldier>();
        public string tips = string.Empty;
    }
}
