/*
 * Holds one reward's display data: type and id, icon and background texture names, name, count,
 * rarity, and chip and equipment flags. The constructor only copies its arguments into the fields.
 */
using System;

public class RewardInfo
{
    public int type;
    public int id;
    public string icon;
    public string name;
    public int num; //可能是等级
    public bool chip;
    public string bg;
    public string rare;
    public bool isEquip;
    public RewardInfo(int Type, int ID, string Icon, string Name, int Num, bool Chip, string Bg, string Rare, bool IsEquip)
    {
        type = Type;
        id = ID;
        icon = Icon;
        name = Name;
        num = Num;
        chip = Chip;
        bg = Bg;
        rare = Rare;
        isEquip = IsEquip;
    }
}
