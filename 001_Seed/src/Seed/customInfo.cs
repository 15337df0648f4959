/*
 * Holds one stage's display data: map id, background icon, name and description, plus three reward
 * slots (left, middle, right). Each slot has an icon, count, chip flag, background, rarity and
 * equip flag. The constructor copies every argument into the matching field and sets nothing else.
 */
using UnityEngine;

namespace Seed
{
    public class customInfo
    {
        public int mapID;
        /// <summary>
        /// pass and reward are not constructor parameters, so they start false and must be set
        /// afterwards.
        /// </summary>
        public bool pass;
        public bool reward;
        public string bgIcon;
        public string customName;
        public string customDescripe;
        public string leftIcon;
        public int leftNum;
        public bool leftChip;
        public string middleIcon;
        public int middleNum;
        public bool middleChip;
        public string rightIcon;
        public int rightNum;
        public bool rightChip;
        public string leftBg;
        public string leftRare;
        public string middleBg;
        public string middleRare;
        public string rightBg;
        public string rightRare;

        public bool leftEquip;
        public bool middleEquip;
        public bool rightEquip;
        /// <summary>
        /// Arguments come grouped by slot, six per slot in the order icon, num, chip, bg, rare,
        /// equip. The body assigns them in a different order, so match each parameter by name
        /// rather than by position.
        /// </summary>
        public customInfo(int id,string icon, string name, string descripe,string lefticon,int leftnum,bool leftchip, string leftbg, string leftrare, bool leftequip, string middleicon,int middlenum, bool middlechip, string middlebg, string middlerare, bool middleequip, string righticon,int rightnum, bool rightchip, string rightbg, string rightrare, bool rightequip)
        {
            mapID = id;
            bgIcon = icon;
            customName = name;
            customDescripe = descripe;
            leftIcon = lefticon;
            leftNum = leftnum;
            leftChip = leftchip;
            middleIcon = middleicon;
            middleNum = middlenum;
            middleChip = middlechip;
            rightIcon = righticon;
            rightNum = rightnum;
            rightChip = rightchip;
            leftBg = leftbg;
            leftRare = leftrare;
            middleBg = middlebg;
            middleRare = middlerare;
            rightBg = rightbg;
            rightRare = rightrare;
            leftEquip = leftequip;
            middleEquip = middleequip;
            rightEquip = rightequip;
        }
    }
}
