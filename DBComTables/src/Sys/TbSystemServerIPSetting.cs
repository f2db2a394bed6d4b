/*
 * Keeps one setting row as string entries in the ExtensibleObjectBase store, keyed by property
 * name. Numeric properties parse on read and fall back to 0 when the entry is null or empty; the
 * SQLEx text falls back to null instead.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSystemServerIPSetting : ExtensibleObjectBase
    {
        public TbSystemServerIPSetting()
        {
        }

        public TbSystemServerIPSetting(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public long CorpSID
        {
            get { if (GetValue("CorpSID") != null && GetValue("CorpSID") != "") return Convert.ToInt64(GetValue("CorpSID")); else return 0; }
            set { SetValue("CorpSID", value.ToString()); }
        }

        public int CorpID
        {
            // Unlike the Int64 IDs here, CorpID goes through Convert.ToInt32, so stored text such
            // as "3000000000" throws OverflowException on read even though the setter, which takes
            // an int, could never have produced it.
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        public long ServerIPID
        {
            get { if (GetValue("ServerIPID") != null && GetValue("ServerIPID") != "") return Convert.ToInt64(GetValue("ServerIPID")); else return 0; }
            set { SetValue("ServerIPID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
