/*
 * Exposes one record as typed properties over the base GetValue and SetValue, each keyed by its
 * own property name. Integer properties parse the text with Convert, and text properties return
 * the raw string. A null or empty value reads as 0 or null, and setters turn numbers into text
 * with ToString.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRWatchArrangements : ExtensibleObjectBase
    {
        public TbHSPRWatchArrangements()
        {
        }

        /// <summary>
        /// Used by runtime deserialization. It passes info and context to the base Deserialize
        /// before any property is read.
        /// </summary>
        public TbHSPRWatchArrangements(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // This value is parsed as Int32, unlike the Int64 IDs beside it, so stored text such
            // as "3000000000" throws OverflowException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long WatchID
        {
            get { if (GetValue("WatchID") != null && GetValue("WatchID") != "") return Convert.ToInt64(GetValue("WatchID")); else return 0; }
            set { SetValue("WatchID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long TypeID
        {
            get { if (GetValue("TypeID") != null && GetValue("TypeID") != "") return Convert.ToInt64(GetValue("TypeID")); else return 0; }
            set { SetValue("TypeID", value.ToString()); }
        }

        public string WatchDate
        {
            // The value is kept as unparsed text, and the getter does no date or time checking.
            // Whatever string was set comes back unchanged unless it is empty.
            get { if (GetValue("WatchDate") != null && GetValue("WatchDate") != "") return GetValue("WatchDate"); else return null; }
            set { SetValue("WatchDate", value); }
        }

        public string WatchStartTime
        {
            get { if (GetValue("WatchStartTime") != null && GetValue("WatchStartTime") != "") return GetValue("WatchStartTime"); else return null; }
            set { SetValue("WatchStartTime", value); }
        }

        public string WatchEndTime
        {
            get { if (GetValue("WatchEndTime") != null && GetValue("WatchEndTime") != "") return GetValue("WatchEndTime"); else return null; }
            set { SetValue("WatchEndTime", value); }
        }

        public int WatchSNum
        {
            get { if (GetValue("WatchSNum") != null && GetValue("WatchSNum") != "") return Convert.ToInt32(GetValue("WatchSNum")); else return 0; }
            set { SetValue("WatchSNum", value.ToString()); }
        }

        public string WatchMemo
        {
            get { if (GetValue("WatchMemo") != null && GetValue("WatchMemo") != "") return GetValue("WatchMemo"); else return null; }
            set { SetValue("WatchMemo", value); }
        }

        /// <summary>
        /// A stored 0 and a null or empty value both read as 0, so callers cannot tell them apart
        /// through this property.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
