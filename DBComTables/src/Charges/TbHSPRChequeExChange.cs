/*
 * Wraps one cheque exchange record as typed properties over the ExtensibleObjectBase text store.
 * Identifiers and flags are parsed from text on each read and default to 0 when the text is
 * missing or empty. Names, dates, reason and memo are plain text that reads as null when empty.
 * Setters write the text form back, and no property checks another.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRChequeExChange : ExtensibleObjectBase
    {
        public TbHSPRChequeExChange()
        {
        }

        public TbHSPRChequeExChange(SerializationInfo info, StreamingContext context)
        {
            // Serialization constructor; the base class's Deserialize fills the store from info.
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long ExID
        {
            get { if (GetValue("ExID") != null && GetValue("ExID") != "") return Convert.ToInt64(GetValue("ExID")); else return 0; }
            set { SetValue("ExID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long ReceID
        {
            // Parsed as a long, so stored "9001" reads as 9001, and text beyond the long range
            // throws OverflowException.
            get { if (GetValue("ReceID") != null && GetValue("ReceID") != "") return Convert.ToInt64(GetValue("ReceID")); else return 0; }
            set { SetValue("ReceID", value.ToString()); }
        }

        public string ExUserName
        {
            // ExUserName and DelUserName are stored separately; setting one does not affect the
            // other.
            get { if (GetValue("ExUserName") != null && GetValue("ExUserName") != "") return GetValue("ExUserName"); else return null; }
            set { SetValue("ExUserName", value); }
        }

        public string ExDate
        {
            // ExDate and DelDate stay as text; no date parsing or ordering check is done here.
            get { if (GetValue("ExDate") != null && GetValue("ExDate") != "") return GetValue("ExDate"); else return null; }
            set { SetValue("ExDate", value); }
        }

        public string ExReason
        {
            get { if (GetValue("ExReason") != null && GetValue("ExReason") != "") return GetValue("ExReason"); else return null; }
            set { SetValue("ExReason", value); }
        }

        public string DelUserName
        {
            get { if (GetValue("DelUserName") != null && GetValue("DelUserName") != "") return GetValue("DelUserName"); else return null; }
            set { SetValue("DelUserName", value); }
        }

        public string DelDate
        {
            get { if (GetValue("DelDate") != null && GetValue("DelDate") != "") return GetValue("DelDate"); else return null; }
            set { SetValue("DelDate", value); }
        }

        public string ExMemo
        {
            get { if (GetValue("ExMemo") != null && GetValue("ExMemo") != "") return GetValue("ExMemo"); else return null; }
            set { SetValue("ExMemo", value); }
        }

        public int IsExChange
        {
            // Any int is stored. An unset IsExChange reads as 0, the same as one explicitly set to
            // 0.
            get { if (GetValue("IsExChange") != null && GetValue("IsExChange") != "") return Convert.ToInt32(GetValue("IsExChange")); else return 0; }
            set { SetValue("IsExChange", value.ToString()); }
        }

        public int IsDelete
        {
            // Like IsExChange, any int is accepted and written as text, so 1 is stored as "1" and
            // reads back as 1.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
