/*
 * Holds one record of an alarm case as typed properties over the ExtensibleObjectBase string
 * store. Nearly every column is text that passes through unchanged, except that null or "" reads
 * back as null. AlarmID, CommID and IsDelete are the only converted columns, and they read 0 when
 * unset. Setters hand values to SetValue with no validation, so field order does not matter.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRSecurityAlarm : ExtensibleObjectBase
    {
        public TbHSPRSecurityAlarm()
        {
        }

        public TbHSPRSecurityAlarm(SerializationInfo info, StreamingContext context)
        {
            // Deserialization constructor; restoring values is left to the base Deserialize.
            Deserialize(info, context);
        }

        public long AlarmID
        {
            // Converted with Convert.ToInt64. An unset id reads as 0.
            get { if (GetValue("AlarmID") != null && GetValue("AlarmID") != "") return Convert.ToInt64(GetValue("AlarmID")); else return 0; }
            set { SetValue("AlarmID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string AlarmMan
        {
            get { if (GetValue("AlarmMan") != null && GetValue("AlarmMan") != "") return GetValue("AlarmMan"); else return null; }
            set { SetValue("AlarmMan", value); }
        }

        public string AlarmManSex
        {
            get { if (GetValue("AlarmManSex") != null && GetValue("AlarmManSex") != "") return GetValue("AlarmManSex"); else return null; }
            set { SetValue("AlarmManSex", value); }
        }

        public string AlarmManAge
        {
            // Age is stored as text, not as a number. "35" comes back as "35", and non-numeric
            // text is accepted without error.
            get { if (GetValue("AlarmManAge") != null && GetValue("AlarmManAge") != "") return GetValue("AlarmManAge"); else return null; }
            set { SetValue("AlarmManAge", value); }
        }

        public string AlarmManPaperSign
        {
            // AlarmManPaperSign, AlarmManTel and AlarmManAddr are kept as given. No format check
            // is done, and text such as a phone number keeps any leading zeros because it is never
            // converted to a number.
            get { if (GetValue("AlarmManPaperSign") != null && GetValue("AlarmManPaperSign") != "") return GetValue("AlarmManPaperSign"); else return null; }
            set { SetValue("AlarmManPaperSign", value); }
        }

        public string AlarmManTel
        {
            get { if (GetValue("AlarmManTel") != null && GetValue("AlarmManTel") != "") return GetValue("AlarmManTel"); else return null; }
            set { SetValue("AlarmManTel", value); }
        }

        public string AlarmManAddr
        {
            get { if (GetValue("AlarmManAddr") != null && GetValue("AlarmManAddr") != "") return GetValue("AlarmManAddr"); else return null; }
            set { SetValue("AlarmManAddr", value); }
        }

        public string AlarmDate
        {
            // AlarmDate is plain text. Nothing parses it or compares it with other dates.
            get { if (GetValue("AlarmDate") != null && GetValue("AlarmDate") != "") return GetValue("AlarmDate"); else return null; }
            set { SetValue("AlarmDate", value); }
        }

        public string CasesContent
        {
            // CasesContent, DisposalContent and BriefingContent are independent free-text columns.
            // An empty string in any of them reads back as null.
            get { if (GetValue("CasesContent") != null && GetValue("CasesContent") != "") return GetValue("CasesContent"); else return null; }
            set { SetValue("CasesContent", value); }
        }

        public string DisposalContent
        {
            get { if (GetValue("DisposalContent") != null && GetValue("DisposalContent") != "") return GetValue("DisposalContent"); else return null; }
            set { SetValue("DisposalContent", value); }
        }

        public string BriefingContent
        {
            get { if (GetValue("BriefingContent") != null && GetValue("BriefingContent") != "") return GetValue("BriefingContent"); else return null; }
            set { SetValue("BriefingContent", value); }
        }

        public string Watch
        {
            // Watch and DealMan are text columns stored unchanged.
            get { if (GetValue("Watch") != null && GetValue("Watch") != "") return GetValue("Watch"); else return null; }
            set { SetValue("Watch", value); }
        }

        public string DealMan
        {
            get { if (GetValue("DealMan") != null && GetValue("DealMan") != "") return GetValue("DealMan"); else return null; }
            set { SetValue("DealMan", value); }
        }

        public string AlarmMemo
        {
            // A free-text memo; empty becomes null.
            get { if (GetValue("AlarmMemo") != null && GetValue("AlarmMemo") != "") return GetValue("AlarmMemo"); else return null; }
            set { SetValue("AlarmMemo", value); }
        }

        public int IsDelete
        {
            // Reads 0 when unset, the same as an explicit 0.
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
