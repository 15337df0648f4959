using System.Collections.Generic;

/// <summary>
/// Plain data holders passed to the equipment devour screen.
/// </summary>
public class EquipmentDevourUIInfo {

    /// <summary>
    /// One equipped slot; devourNameList holds the icons of its devour levels.
    /// </summary>
    public class Tag {
        public string itemIcon = string.Empty;
        public string itemBg = string.Empty;
        public string itemName = string.Empty;
        public int strengthLv;
        public List<string> devourNameList = new List<string>();
    }

    /// <summary>
    /// A bag item that can be devoured; numb reads "selected/owned".
    /// </summary>
    public class ResItem {
        public string itemIcon = string.Empty;
        public string itemBg = string.Empty;
        public string numb = string.Empty;
        public bool isFragment;
        public bool isUp;
    }

    /// <summary>
    /// A refine bonus; actValue and unActValue are its text when reached and when not.
    /// </summary>
    public class Attribute {
        public string icon = string.Empty;
        public int numb;
        public bool isActive;
        public string actValue = string.Empty;
        public string unActValue = string.Empty;
    }
}
