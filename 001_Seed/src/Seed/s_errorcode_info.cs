/*
 * Maps the s_errorcode_info table, an id plus an error string, to s_errorcode_info_data records
 * through one shared instance whose static methods forward to s_static_info and cast the results.
 */
using System.Data;
using System.Collections.Generic;
using System.Text;

namespace Seed
{
    class s_errorcode_info : s_static_info
    {
        /// <summary>
        /// tableName is assigned only by getInstance, not here.
        /// </summary>
        public s_errorcode_info()
        {
        }

        private static s_errorcode_info mInstance = null;

        /// <summary>
        /// Creates the instance and sets tableName on the first call only.
        /// </summary>
        public static s_errorcode_info getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new s_errorcode_info();
                mInstance.tableName = "s_errorcode_info";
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

        public static s_errorcode_info_data GetDataById(int id)
        {
            // Gives null when the base finds no record or returns another type, so check the
            // result before reading error.
            return getInstance()._GetDataById(id) as s_errorcode_info_data;
        }

        public static List<s_errorcode_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            List<s_static_info_data> vals = getInstance()._GetDataByQuery(col, op, value);
            List<s_errorcode_info_data> ret = new List<s_errorcode_info_data>();
            // Casts each element, so a record of the wrong type throws InvalidCastException.
            foreach (s_errorcode_info_data elem in vals)
            {
                ret.Add(elem);
            }
            return ret;
        }
        public static void LoadAllData()
        {
            getInstance()._LoadAllData();
        }

        public override s_static_info_data gen_item(Mono.Data.Sqlite.SqliteDataReader dataReader)
        {
            // Reads id with GetInt32 and error with GetString, both by column name.
            return new s_errorcode_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetString(dataReader.GetOrdinal("error")));
        }

        public class s_errorcode_info_data : s_static_info_data
        {
            /// <summary>
            /// Holds the error column's text exactly as read.
            /// </summary>
            public readonly string error;

            public s_errorcode_info_data(int id, string error)
            {
                this.id = id;
                this.error = error;
            }
        }
    }
}
