/*
 * Holds one reply record as typed properties over the inherited string value store, keyed by
 * property name. IID and ShareID are longs, CommID and IsDelete are ints, and the rest are text.
 * Numbers read 0 and text reads null when the entry is missing or empty. ShareID and SatisState
 * share their key names and types with TbHSPRMaintShare.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRMaintShareReply : ExtensibleObjectBase
    {
        public TbHSPRMaintShareReply()
        {
        }

        /// <summary>
        /// State comes only from the base's Deserialize of the given serialization data.
        /// </summary>
        public TbHSPRMaintShareReply(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long ShareID
        {
            get { if (GetValue("ShareID") != null && GetValue("ShareID") != "") return Convert.ToInt64(GetValue("ShareID")); else return 0; }
            set { SetValue("ShareID", value.ToString()); }
        }

        public string RepType
        {
            // RepType is free text; nothing here limits it to a fixed set of values.
            get { if (GetValue("RepType") != null && GetValue("RepType") != "") return GetValue("RepType"); else return null; }
            set { SetValue("RepType", value); }
        }

        public string ReplyMan
        {
            get { if (GetValue("ReplyMan") != null && GetValue("ReplyMan") != "") return GetValue("ReplyMan"); else return null; }
            set { SetValue("ReplyMan", value); }
        }

        public string RepDate
        {
            // RepDate is kept as the text the caller set, with no date parsing.
            get { if (GetValue("RepDate") != null && GetValue("RepDate") != "") return GetValue("RepDate"); else return null; }
            set { SetValue("RepDate", value); }
        }

        public string SatisState
        {
            get { if (GetValue("SatisState") != null && GetValue("SatisState") != "") return GetValue("SatisState"); else return null; }
            set { SetValue("SatisState", value); }
        }

        public string RepMemo
        {
            get { if (GetValue("RepMemo") != null && GetValue("RepMemo") != "") return GetValue("RepMemo"); else return null; }
            set { SetValue("RepMemo", value); }
        }

        public int IsDelete
        {
            // IsDelete = 1 stores "1" and reads back 1; a stored value that is not an integer
            // makes Convert.ToInt32 throw FormatException.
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
