/*
 * Holds one visitor log entry, with a 64-bit IID, log time, IP text and a count, as strings in the
 * inherited GetValue/SetValue store. Reads turn null or empty entries into 0 or null, and writes
 * store each value as text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.BackSys
{
    [Serializable]
    public class TbSystemVisitor : ExtensibleObjectBase
    {
        public TbSystemVisitor()
        {
        }

        public TbSystemVisitor(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string LogTime
        {
            // The time is kept as raw text with no parsing, so its format is whatever the writer
            // stored.
            get { if (GetValue("LogTime") != null && GetValue("LogTime") != "") return GetValue("LogTime"); else return null; }
            set { SetValue("LogTime", value); }
        }

        public string LogIp
        {
            get { if (GetValue("LogIp") != null && GetValue("LogIp") != "") return GetValue("LogIp"); else return null; }
            set { SetValue("LogIp", value); }
        }

        public int LogCount
        {
            // An absent count reads as 0. A count of "5" reads as 5, and text beyond Int32 range
            // throws OverflowException.
            get { if (GetValue("LogCount") != null && GetValue("LogCount") != "") return Convert.ToInt32(GetValue("LogCount")); else return 0; }
            set { SetValue("LogCount", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
