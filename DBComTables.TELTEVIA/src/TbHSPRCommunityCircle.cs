/*
 * Maps a circle record onto strings in the inherited key-value store: CircleID text, name, memo,
 * CircleIndex, BussName, BussID, CommID and IsDelete. ToModel builds an instance from a DataRow,
 * and the typed properties then parse or return those strings on each read.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRCommunityCircle : ExtensibleObjectBase
    {
        public TbHSPRCommunityCircle()
        {
        }

        /// <summary>
        /// Rebuilds the object during .NET serialization through the inherited Deserialize.
        /// </summary>
        public TbHSPRCommunityCircle(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Copies every column of the row's table by name into a new instance, storing DBNull as
        /// null and anything else as its ToString text. For example, a CircleIndex column holding 5
        /// becomes "5" and reads back as 5, and a DBNull BussName reads back as null.
        /// </summary>
        public static TbHSPRCommunityCircle ToModel(DataRow row)
        {
            TbHSPRCommunityCircle model = new TbHSPRCommunityCircle();
            foreach (DataColumn col in row.Table.Columns)
                model.SetValue(col.ColumnName, row[col] is DBNull ? null : row[col].ToString());
            return model;
        }

        public string CircleID
        {
            get { if (GetValue("CircleID") != null && GetValue("CircleID") != "") return GetValue("CircleID"); else return null; }
            set { SetValue("CircleID", value); }
        }

        public string CircleName
        {
            get { if (GetValue("CircleName") != null && GetValue("CircleName") != "") return GetValue("CircleName"); else return null; }
            set { SetValue("CircleName", value); }
        }

        public string CircleMemo
        {
            get { if (GetValue("CircleMemo") != null && GetValue("CircleMemo") != "") return GetValue("CircleMemo"); else return null; }
            set { SetValue("CircleMemo", value); }
        }

        public int CircleIndex
        {
            get { if (GetValue("CircleIndex") != null && GetValue("CircleIndex") != "") return Convert.ToInt32(GetValue("CircleIndex")); else return 0; }
            // CircleIndex parses with Convert.ToInt32. Text over 2147483647 throws
            // OverflowException, and empty text gives 0.
            set { SetValue("CircleIndex", value.ToString()); }
        }

        public string BussName
        {
            get { if (GetValue("BussName") != null && GetValue("BussName") != "") return GetValue("BussName"); else return null; }
            set { SetValue("BussName", value); }
        }

        public long BussID
        {
            get { if (GetValue("BussID") != null && GetValue("BussID") != "") return Convert.ToInt64(GetValue("BussID")); else return 0; }
            set { SetValue("BussID", value.ToString()); }
        }

        public long CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
