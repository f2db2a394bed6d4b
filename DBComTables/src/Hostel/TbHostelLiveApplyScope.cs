/*
 * Represents one TbHostelLiveApplyScope record as typed properties over the ExtensibleObjectBase
 * string store, each keyed by its own property name. It carries four long identifiers (ScopeID,
 * ApplyID, CustID, BedTypeID) alongside audit fields, all read by converting the stored text on
 * demand. Null or empty entries read as 0 for numbers and null for strings, and numeric setters
 * store value.ToString().
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Hostel
{
    [Serializable]
    public class TbHostelLiveApplyScope : ExtensibleObjectBase
    {
        public TbHostelLiveApplyScope()
        {
        }

        /// <summary>
        /// Delegates all restoration of serialized values to the base Deserialize call.
        /// </summary>
        public TbHostelLiveApplyScope(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long ScopeID
        {
            get { if (GetValue("ScopeID") != null && GetValue("ScopeID") != "") return Convert.ToInt64(GetValue("ScopeID")); else return 0; }
            set { SetValue("ScopeID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long ApplyID
        {
            // No value is cached here: each read fetches and parses the stored text again. A
            // stored "1001" yields 1001L.
            get { if (GetValue("ApplyID") != null && GetValue("ApplyID") != "") return Convert.ToInt64(GetValue("ApplyID")); else return 0; }
            set { SetValue("ApplyID", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public long BedTypeID
        {
            get { if (GetValue("BedTypeID") != null && GetValue("BedTypeID") != "") return Convert.ToInt64(GetValue("BedTypeID")); else return 0; }
            set { SetValue("BedTypeID", value.ToString()); }
        }

        /// <summary>
        /// Kept as text: the getter neither parses the value nor checks a date format, and an entry
        /// of "" comes back as null.
        /// </summary>
        public string PreLiveDate
        {
            get { if (GetValue("PreLiveDate") != null && GetValue("PreLiveDate") != "") return GetValue("PreLiveDate"); else return null; }
            set { SetValue("PreLiveDate", value); }
        }

        public string ReasonCode
        {
            get { if (GetValue("ReasonCode") != null && GetValue("ReasonCode") != "") return GetValue("ReasonCode"); else return null; }
            set { SetValue("ReasonCode", value); }
        }

        public int IsAgreement
        {
            // Any integer text is accepted, so a stored "1" reads as 1. A stored "true" throws
            // FormatException, because Convert.ToInt32 does not parse boolean words.
            get { if (GetValue("IsAgreement") != null && GetValue("IsAgreement") != "") return Convert.ToInt32(GetValue("IsAgreement")); else return 0; }
            set { SetValue("IsAgreement", value.ToString()); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public int AuditState
        {
            // AuditState, like the other int fields, reads 0 both when unset and when explicitly
            // set to 0.
            get { if (GetValue("AuditState") != null && GetValue("AuditState") != "") return Convert.ToInt32(GetValue("AuditState")); else return 0; }
            set { SetValue("AuditState", value.ToString()); }
        }

        public string AuditDate
        {
            get { if (GetValue("AuditDate") != null && GetValue("AuditDate") != "") return GetValue("AuditDate"); else return null; }
            set { SetValue("AuditDate", value); }
        }

        public string AuditUserCode
        {
            // Returns the stored code unchanged, or null for a null or empty entry.
            // Whitespace-only text is returned as is, since only "" is treated as empty.
            get { if (GetValue("AuditUserCode") != null && GetValue("AuditUserCode") != "") return GetValue("AuditUserCode"); else return null; }
            set { SetValue("AuditUserCode", value); }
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
