/// <summary>
/// Plain data holders passed to the shop screens.
/// </summary>
public class ShopUIInfo {

    public class ItemUIInfo {

        /// <summary>
        /// The shop's restriction kinds, numbered as the server sends them.
        /// </summary>
        public enum restrictType {
            rDay = 1,
            rWeek,
            rRole,
            rSale,
            rHot
        }

        public int shopId;
        public int itemId;
        public int itemType;
        public int itemNumb;
        public int price;
        public string itemName = string.Empty;
        public string iconName = string.Empty;
        public string resIconName = string.Empty;
        public string itemQualityName = string.Empty;
        public string restrictTxt = string.Empty;
        public string discount = string.Empty;
        public bool fragmentFlag;
        public restrictType rType;
    }

    public class TypeTagUIInfo {
        public int id;
        public string name = string.Empty;
    }

    public class ResUIInfo {
        public int payId;
        public int payItemId;
        public string icon = string.Empty;
        public int num;
    }
}
