/*
 * Holds one account record for a corp ID as string entries in the inherited GetValue/SetValue
 * store, keyed by property name. Int fields (CorpID, WayType, Balance) parse their text on each
 * read, returning 0 when the entry is null or empty. Text fields return null in the same case.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.BackSys
{
    [Serializable]
    public class TbSystemSmsAccount : ExtensibleObjectBase
    {
        public TbSystemSmsAccount()
        {
        }

        public TbSystemSmsAccount(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CorpID
        {
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string Circle
        {
            get { if (GetValue("Circle") != null && GetValue("Circle") != "") return GetValue("Circle"); else return null; }
            set { SetValue("Circle", value); }
        }

        public string PassWord
        {
            get { if (GetValue("PassWord") != null && GetValue("PassWord") != "") return GetValue("PassWord"); else return null; }
            set { SetValue("PassWord", value); }
        }

        public int WayType
        {
            // Any int is accepted and stored as its text; nothing here restricts WayType to
            // particular values.
            get { if (GetValue("WayType") != null && GetValue("WayType") != "") return Convert.ToInt32(GetValue("WayType")); else return 0; }
            set { SetValue("WayType", value.ToString()); }
        }

        public int Balance
        {
            // Balance is an int, so a stored "10.5" throws FormatException on read, and text past
            // Int32 range throws OverflowException. A missing balance reads as 0.
            get { if (GetValue("Balance") != null && GetValue("Balance") != "") return Convert.ToInt32(GetValue("Balance")); else return 0; }
            set { SetValue("Balance", value.ToString()); }
        }
    }
}
