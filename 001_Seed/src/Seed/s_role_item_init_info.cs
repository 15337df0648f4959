/*
 * Loads rows of the SQLite table s_role_item_init_info into read-only objects of nine ints: id,
 * career, type, and one value each for weapon, ring, head, chest, shoes and necklace. getInstance
 * lazily creates the single shared instance and names its table, and all static methods delegate
 * through it to the s_static_info base. gen_item maps one reader row to a typed object, and
 * GetDataByQuery returns those objects in a new list.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    internal class s_role_item_init_info : s_static_info
    {

        private static s_role_item_init_info mInstance = null;

        public s_role_item_init_info()
        {
        }

        /// <summary>
        /// The first call builds the instance and sets its table name. Every later call returns
        /// that same instance unchanged.
        /// </summary>
        public static s_role_item_init_info getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new s_role_item_init_info();
                mInstance.tableName = "s_role_item_init_info";
            }
            return mInstance;
        }
        public static int GetDataCount()
        {
            return getInstance()._GetDataCount();
        }

        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            return getInstance()._GetDataCount(col, op, value);
        }

        public static s_role_item_init_info_data GetDataById(int id)
        {
            return getInstance()._GetDataById(id) as s_role_item_init_info_data;
        }

        public static List<s_role_item_init_info_data> GetDataByQuery(
            string[] col, 
            string[] op, 
            string[] value)
        {
            List<s_static_info_data> xList = getInstance()._GetDataByQuery(col, op, value);
            List<s_role_item_init_info_data> ret = new List<s_role_item_init_info_data>();

            foreach (s_role_item_init_info_data x in xList)
            {
                ret.Add(x);
            }
            return ret;
        }

        public static void LoadAllData()
        {
            getInstance()._LoadAllData();
        }


        public override s_static_info_data gen_item(SqliteDataReader dataReader)
        {

                // Nine int columns are read by name, in the order id, career, type, weapon, ring,
                // head, chest, shoes, necklace. Because every argument is an int, a swapped pair
                // would compile and store the wrong value.
                return new s_role_item_init_info_data(
                dataReader.GetInt32(dataReader.GetOrdinal("id")),
                dataReader.GetInt32(dataReader.GetOrdinal("career")),
                dataReader.GetInt32(dataReader.GetOrdinal("type")),
                dataReader.GetInt32(dataReader.GetOrdinal("weapon")),
                dataReader.GetInt32(dataReader.GetOrdinal("ring")),
                dataReader.GetInt32(dataReader.GetOrdinal("head")),
                dataReader.GetInt32(dataReader.GetOrdinal("chest")),
                dataReader.GetInt32(dataReader.GetOrdinal("shoes")),
                dataReader.GetInt32(dataReader.GetOrdinal("necklace"))
                 );
        }




        public class s_role_item_init_info_data:s_static_info_data
        {
                        public readonly int career;
            public readonly int type;
            /// <summary>
            /// There is one int for each named column. This code gives no meaning to 0 or to any
            /// other value.
            /// </summary>
            public readonly int weapon;
            public readonly int ring;
            public readonly int head;
            public readonly int chest;
            public readonly int shoes;
            public readonly int necklace;

            /// <summary>
            /// The parameter order must stay identical to the argument order in gen_item.
            /// </summary>
            public s_role_item_init_info_data(int id,
                            int career,
                int type,
                int weapon,
                int ring,
                int head,
                int chest,
                int shoes,
                int necklace)
            {
                                this.id = id;
                this.career = career;
                this.type = type;
                this.weapon = weapon;
                this.ring = ring;
                this.head = head;
                this.chest = chest;
                this.shoes = shoes;
                this.necklace = necklace;

            }


        }


    }

}
