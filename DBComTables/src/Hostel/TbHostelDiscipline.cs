/*
 * Holds one discipline-record row as named string values in the inherited store. Its typed
 * properties parse on read and call ToString on write, so every value, dates included, lives as
 * text, and missing or empty entries read as 0 for numbers and null for text. SQLEx is not a
 * column value but filter text that RDAHostelDiscipline appends to its query conditions.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Hostel
{
    [Serializable]
    public class TbHostelDiscipline : ExtensibleObjectBase
    {
        public TbHostelDiscipline()
        {
        }

        /// <summary>
        /// Deserialization constructor; all restoring is left to the base Deserialize.
        /// </summary>
        public TbHostelDiscipline(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// CommID is int here while the other ids are long, so Convert.ToInt32 throws
        /// OverflowException for a stored value above 2147483647.
        /// </summary>
        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// A read calls GetValue up to three times; a stored value such as "12a" makes
        /// Convert.ToInt64 throw FormatException rather than return 0.
        /// </summary>
        public long DisLID
        {
            get { if (GetValue("DisLID") != null && GetValue("DisLID") != "") return Convert.ToInt64(GetValue("DisLID")); else return 0; }
            set { SetValue("DisLID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long BedID
        {
            get { if (GetValue("BedID") != null && GetValue("BedID") != "") return Convert.ToInt64(GetValue("BedID")); else return 0; }
            set { SetValue("BedID", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public long DisID
        {
            get { if (GetValue("DisID") != null && GetValue("DisID") != "") return Convert.ToInt64(GetValue("DisID")); else return 0; }
            set { SetValue("DisID", value.ToString()); }
        }

        /// <summary>
        /// The date stays a plain string in whatever format the caller stored.
        /// </summary>
        public string DisDate
        {
            get { if (GetValue("DisDate") != null && GetValue("DisDate") != "") return GetValue("DisDate"); else return null; }
            set { SetValue("DisDate", value); }
        }

        public string DisUserCode
        {
            get { if (GetValue("DisUserCode") != null && GetValue("DisUserCode") != "") return GetValue("DisUserCode"); else return null; }
            set { SetValue("DisUserCode", value); }
        }

        public string DisMemo
        {
            get { if (GetValue("DisMemo") != null && GetValue("DisMemo") != "") return GetValue("DisMemo"); else return null; }
            set { SetValue("DisMemo", value); }
        }

        /// <summary>
        /// Plain int flag; 0 is returned both when it was set to 0 and when it was never set.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
