/*
 * Wraps one record tying a report id to a CommID as properties over the inherited string key/value
 * store. It has the same keys and types as TbClubUseRep, in a different member order. IDs read as
 * long or int and RepCode as text, and a missing or empty value reads as 0 or null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubReportUse : ExtensibleObjectBase
    {
        public TbClubReportUse()
        {
        }

        public TbClubReportUse(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Both UseRepID and RepID are parsed with Convert.ToInt64; text that is not a whole
        /// number, such as "1.5", throws FormatException.
        /// </summary>
        public long UseRepID
        {
            get { if (GetValue("UseRepID") != null && GetValue("UseRepID") != "") return Convert.ToInt64(GetValue("UseRepID")); else return 0; }
            set { SetValue("UseRepID", value.ToString()); }
        }

        public long RepID
        {
            get { if (GetValue("RepID") != null && GetValue("RepID") != "") return Convert.ToInt64(GetValue("RepID")); else return 0; }
            set { SetValue("RepID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// Stored separately from RepID; setting RepID does not fill in this code.
        /// </summary>
        public string RepCode
        {
            get { if (GetValue("RepCode") != null && GetValue("RepCode") != "") return GetValue("RepCode"); else return null; }
            set { SetValue("RepCode", value); }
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
