/*
 * Holds one complaint record as named string values kept by the base class. Each property uses its
 * own name as the key for GetValue and SetValue. Values are converted on every read: numeric
 * properties parse the stored text, and text properties return it unchanged. A missing or empty
 * value reads as 0 for numbers and null for text, so a stored zero looks the same to callers as a
 * value that was never set. The serialization constructor fills the same store, and after that the
 * properties behave as they do on any populated object.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    /// <summary>
    /// The class declares no fields of its own; every value lives in the inherited store that
    /// GetValue and SetValue reach.
    /// </summary>
    [Serializable]
    public class TbHSPRComplaints : ExtensibleObjectBase
    {
        /// <summary>
        /// Adds no values. Any key the base store reports as null or empty reads back as 0 or null
        /// through the getters below.
        /// </summary>
        public TbHSPRComplaints()
        {
        }

        public TbHSPRComplaints(SerializationInfo info, StreamingContext context)
        {
            // All restoring is left to the base Deserialize, and nothing is checked here. A
            // malformed numeric string therefore only shows up when its getter is first read.
            Deserialize(info, context);
        }

        public int CommID
        {
            // GetValue runs up to three times: once for the null check, once for the empty check,
            // and once for the conversion. Convert.ToInt32 parses with the current culture, so
            // "42" gives 42, "abc" throws FormatException, and "3000000000" throws
            // OverflowException because it exceeds Int32.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            // Stores the value's decimal text, so 0 is written as "0" and reads back as 0, the
            // same as an unset key.
            set { SetValue("CommID", value.ToString()); }
        }

        public long CompID
        {
            // Parsed as Int64, so "3000000000" fits here even though it would overflow the int
            // properties.
            get { if (GetValue("CompID") != null && GetValue("CompID") != "") return Convert.ToInt64(GetValue("CompID")); else return 0; }
            set { SetValue("CompID", value.ToString()); }
        }

        public string SQLEx
        {
            // An empty string reads back as null, so setting "" cannot be told apart from never
            // setting the key.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            // Passes the value through unchanged, including null; what the store then holds is
            // decided by SetValue.
            set { SetValue("SQLEx", value); }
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

        public string CompDate
        {
            // Kept as raw text with no date parsing, so whatever format the store holds is
            // returned as is.
            get { if (GetValue("CompDate") != null && GetValue("CompDate") != "") return GetValue("CompDate"); else return null; }
            set { SetValue("CompDate", value); }
        }

        public string InfoSource
        {
            get { if (GetValue("InfoSource") != null && GetValue("InfoSource") != "") return GetValue("InfoSource"); else return null; }
            set { SetValue("InfoSource", value); }
        }

        public string CompType
        {
            get { if (GetValue("CompType") != null && GetValue("CompType") != "") return GetValue("CompType"); else return null; }
            set { SetValue("CompType", value); }
        }

        public string MobilePhone
        {
            get { if (GetValue("MobilePhone") != null && GetValue("MobilePhone") != "") return GetValue("MobilePhone"); else return null; }
            set { SetValue("MobilePhone", value); }
        }

        public string CompContent
        {
            get { if (GetValue("CompContent") != null && GetValue("CompContent") != "") return GetValue("CompContent"); else return null; }
            set { SetValue("CompContent", value); }
        }

        public string AdmiMan
        {
            get { if (GetValue("AdmiMan") != null && GetValue("AdmiMan") != "") return GetValue("AdmiMan"); else return null; }
            set { SetValue("AdmiMan", value); }
        }

        public string AdmiDate
        {
            get { if (GetValue("AdmiDate") != null && GetValue("AdmiDate") != "") return GetValue("AdmiDate"); else return null; }
            set { SetValue("AdmiDate", value); }
        }

        public int IsIssue
        {
            // Read as an int, not a bool, and any integer text is accepted, so values other than 0
            // and 1 come back unchanged.
            get { if (GetValue("IsIssue") != null && GetValue("IsIssue") != "") return Convert.ToInt32(GetValue("IsIssue")); else return 0; }
            set { SetValue("IsIssue", value.ToString()); }
        }

        public int IsSubmit
        {
            get { if (GetValue("IsSubmit") != null && GetValue("IsSubmit") != "") return Convert.ToInt32(GetValue("IsSubmit")); else return 0; }
            set { SetValue("IsSubmit", value.ToString()); }
        }

        public string ResumesMan
        {
            get { if (GetValue("ResumesMan") != null && GetValue("ResumesMan") != "") return GetValue("ResumesMan"); else return null; }
            set { SetValue("ResumesMan", value); }
        }

        public string ResumesDate
        {
            get { if (GetValue("ResumesDate") != null && GetValue("ResumesDate") != "") return GetValue("ResumesDate"); else return null; }
            set { SetValue("ResumesDate", value); }
        }

        public string CustComments
        {
            get { if (GetValue("CustComments") != null && GetValue("CustComments") != "") return GetValue("CustComments"); else return null; }
            set { SetValue("CustComments", value); }
        }

        public string SatisState
        {
            // Read as text rather than a number, so this getter cannot raise a conversion error.
            get { if (GetValue("SatisState") != null && GetValue("SatisState") != "") return GetValue("SatisState"); else return null; }
            set { SetValue("SatisState", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }
    }
}
