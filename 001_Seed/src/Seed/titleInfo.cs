/*
 * Holds one title's id, number text, name and level, its list of stage entries, progress fields
 * and three reward slots. The constructor sets only the four identity fields. setRewardInfo fills
 * the reward slots in a separate call. current, max, pass, reward, hasAdd, hasShow and talks are
 * left at their defaults for other code to set.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Seed
{
    public class titleInfo
    {
        public int current;
        public int max;
        public bool pass;
        public bool reward;
        public bool hasAdd;
        public bool hasShow;
        public int titleID;
        public string titleNo;
        public string titleName;
        public int titleLevel;
        public string talks;
        /// <summary>
        /// Starts as an empty list rather than null, so stages can be added right after
        /// construction.
        /// </summary>
        public List<customInfo> customs = new List<customInfo>();

        public string leftIcon;
        public string leftName;
        public int leftNum;
        public bool leftChip;

        public string middleIcon;
        public string middleName;
        public int middleNum;
        public bool middleChip;

        public string rightIcon;
        public string rightName;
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
        public titleInfo(int id,string no, string name,int level)
        {
            titleID = id;
            titleNo = no;
            titleName = name;
            titleLevel = level;
        }
        /// <summary>
        /// Parameters come in three groups of seven, one group per slot, each in the order icon,
        /// name, num, chip, bg, rare, equip. Unlike the stage slots, each slot here also carries a
        /// name. Each call overwrites all 21 reward fields.
        /// </summary>
        public void setRewardInfo(string lIcon, string lName, int lNum, bool lChip, string lBg, string lRare,bool leftequip, string mIcon, string mName, int mNum, bool mChip, string mBg, string mRare,bool middleequip, string rIcon, string rName, int rNum, bool rChip, string rBg, string rRare,bool rightequip)
        {
            leftIcon = lIcon;
            leftName = lName;
            leftNum = lNum;
            leftChip = lChip;

            middleIcon = mIcon;
            middleName = mName;
            middleNum = mNum;
            middleChip = mChip;

            rightIcon = rIcon;
            rightName = rName;
            rightNum = rNum;
            rightChip = rChip;

            leftBg = lBg;
            leftRare = lRare;
            middleBg = mBg;
            middleRare = mRare;
            rightBg = rBg;
            rightRare = rRare;
            leftEquip = leftequip;
            middleEquip = middleequip;
            rightEquip = rightequip;
        }
    }
}
