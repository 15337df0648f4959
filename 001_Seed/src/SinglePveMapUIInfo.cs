using UnityEngine;

/// <summary>
/// Plain data holders passed to the single player map screens. The reward entries have the
/// fields of a battle result's WinGift.
/// </summary>
public class SinglePveMapUIInfo {

    public class MapItem {
        public int id;
        public int starNumb;
        public int passType;
        public string passName = string.Empty;
        public string iconName = string.Empty;
        public string bgName = string.Empty;

        /// <summary>
        /// Position in design coordinates; SinglePveMap scales it to the screen.
        /// </summary>
        public Vector2 mapPosition = Vector2.zero;
        public bool isActive;
        public bool isSelect;
        public bool star1;
        public bool star2;
        public bool star3;
    }

    public class MapInfoItem : BattleAccounts.WinGift {
        public bool isGet;
    }

    public class StarGift : BattleAccounts.WinGift {
    }
}
