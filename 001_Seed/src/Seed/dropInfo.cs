/*
 * Describes one dropped item for display: icon, name, count, chip flag, background and rarity,
 * plus an equip flag, item id and quality.
 */
using UnityEngine;

namespace Seed
{
    public class dropInfo
    {
        public int itemID;
        public string icon;
        public string name;
        public int num;
        public bool chip;
        public string bg;
        public string rare;
        public int quality;
        public bool isEquip;
        /// <summary>
        /// equip, id and qual default to false, 0 and 0 when omitted, so such items report an
        /// itemID of 0.
        /// </summary>
        public dropInfo(string iconName, string itemName, int Num, bool Chip, string Bg, string Rare, bool equip = false,int id=0,int qual=0)
        {
            icon = iconName;
            name = itemName;
            num = Num;
            chip = Chip;
            bg = Bg;
            rare = Rare;
            isEquip = equip;
            itemID = id;
            quality = qual;
        }
    }
}
