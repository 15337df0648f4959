/*
 * Plain data record describing one reward item, its amount, type and floor.
 */
using UnityEngine;
using lib;


namespace Seed
{
    public class SamsaraReward
    {
        public int item_id;
        public int item_num;
        public ItemType item_type;
        public int floor;
    }
}
