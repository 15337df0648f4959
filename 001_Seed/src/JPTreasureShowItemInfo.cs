/// <summary>
/// Plain data for one displayed reward: id, icon, background, name, quality, an equipment flag that
/// defaults to false, and three texts.
/// </summary>
public class JPTreasureShowItemInfo {

    #region define parameter

    public int id;
    public string icon;
    public string bg;
    public string name;
    public int quality;
    public bool isEquip = false;
    public string tips;
    public string title;
    public string content;
    #endregion
    #region define property

    #endregion
    #region define function


    #endregion
}
