/*
 * Holds the data for one pet card: its index, item id, icon and background names, rarity, type,
 * and chosen and shown flags. The four-argument constructor sets the first four.
 */
using System;
using ProtoBuf;
using UnityEngine;
namespace Seed
{
    internal class petCardInfo
    {
        public int index;
        public int itemID;
        public string icon;
        public string bg = string.Empty;
        public int rarity;
        public int type;
        public bool choose;
        public bool show;

        public petCardInfo()
        {
        }

        public petCardInfo(int Index, int ItemID, string Icon, string BG)
        {
            index = Index;
            itemID = ItemID;
            icon = Icon;
            bg= BG;
        }
    }
}
