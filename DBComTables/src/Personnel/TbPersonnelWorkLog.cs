/*
 * Exposes the values of one record as typed properties over the key-value store inherited from
 * ExtensibleObjectBase, with each key spelled the same as its property. Text fields come back as
 * null when missing or empty. The two int fields come back as 0 in that case and are parsed with
 * Convert.ToInt32 otherwise. The serialization constructor restores the store through the base
 * Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelWorkLog : ExtensibleObjectBase
    {
        public TbPersonnelWorkLog()
        {
        }

        public TbPersonnelWorkLog(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string WorkLogCode
        {
            get { if (GetValue("WorkLogCode") != null && GetValue("WorkLogCode") != "") return GetValue("WorkLogCode"); else return null; }
            set { SetValue("WorkLogCode", value); }
        }

        public int IsPlan
        {
            // IsPlan is an int, not a bool: any integer text round-trips, e.g. setting 2 stores
            // "2" and reads 2. Non-numeric stored text throws FormatException on read.
            get { if (GetValue("IsPlan") != null && GetValue("IsPlan") != "") return Convert.ToInt32(GetValue("IsPlan")); else return 0; }
            set { SetValue("IsPlan", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string LogDate
        {
            // LogDate is kept as raw text and never parsed, so any date format passes through
            // unchanged.
            get { if (GetValue("LogDate") != null && GetValue("LogDate") != "") return GetValue("LogDate"); else return null; }
            set { SetValue("LogDate", value); }
        }

        public int IsAffirm
        {
            // Same rule as IsPlan: empty or missing gives 0, so an explicit 0 and an unset value
            // read alike.
            get { if (GetValue("IsAffirm") != null && GetValue("IsAffirm") != "") return Convert.ToInt32(GetValue("IsAffirm")); else return 0; }
            set { SetValue("IsAffirm", value.ToString()); }
        }

        public string LogContent
        {
            get { if (GetValue("LogContent") != null && GetValue("LogContent") != "") return GetValue("LogContent"); else return null; }
            set { SetValue("LogContent", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
