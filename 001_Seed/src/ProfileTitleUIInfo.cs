/*
 * Plain data for the title list: a Tag groups Items, and each Item's resType selects text (1) or
 * icon (2) display of resName.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class ProfileTitleUIInfo
{

    public class Tag
    {
        public string titleName;
        public int type;
        public List<ProfileTitleUIInfo.Item> itemList;
    }

    public class Item
    {
        public int titleId;
        public int uiId;
        public int disableTime;
        public int resType;
        public string resName;
    }
}
