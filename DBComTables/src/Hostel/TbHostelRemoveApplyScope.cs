/*
 * Represents one TbHostelRemoveApplyScope record as typed properties over the ExtensibleObjectBase
 * string store, each using its own name as key. It carries long identifiers (ApplyID, ScopeID,
 * CustID, BedTypeID), int fields (CommID, AuditState, IsArrange, IsDelete) and text fields for
 * codes, user codes, the memo and the date-named values. Reads convert the stored text on demand
 * and return 0 or null for a null or empty entry. Numeric setters write value.ToString().
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Hostel
{
    [Serializable]
    public class TbHostelRemoveApplyScope : ExtensibleObjectBase
    {
        public TbHostelRemoveApplyScope()
        {
        }

        /// <summary>
        /// Serialized values are applied only through the base Deserialize.
        /// </summary>
        public TbHostelRemoveApplyScope(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long ApplyID
        {
            // ApplyID uses the same key name as TbHostelRemoveApply.ApplyID and is read the same
            // way, so a stored "77" gives 77L on either type.
            get { if (GetValue("ApplyID") != null && GetValue("ApplyID") != "") return Convert.ToInt64(GetValue("ApplyID")); else return 0; }
            set { SetValue("ApplyID", value.ToString()); }
        }

        public long ScopeID
        {
            get { if (GetValue("ScopeID") != null && GetValue("ScopeID") != "") return Convert.ToInt64(GetValue("ScopeID")); else return 0; }
            set { SetValue("ScopeID", value.ToString()); }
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

        public string PreRemoveDate
        {
            // Text only: PreRemoveDate, ArrangeDate and AuditDate are never parsed, so any string,
            // including one not shaped like a date, reads back unchanged.
            get { if (GetValue("PreRemoveDate") != null && GetValue("PreRemoveDate") != "") return GetValue("PreRemoveDate"); else return null; }
            set { SetValue("PreRemoveDate", value); }
        }

        public string ReasonCode
        {
            get { if (GetValue("ReasonCode") != null && GetValue("ReasonCode") != "") return GetValue("ReasonCode"); else return null; }
            set { SetValue("ReasonCode", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public int AuditState
        {
            get { if (GetValue("AuditState") != null && GetValue("AuditState") != "") return Convert.ToInt32(GetValue("AuditState")); else return 0; }
            set { SetValue("AuditState", value.ToString()); }
        }

        public int IsArrange
        {
            // IsArrange and AuditState accept any Int32, so setting IsArrange to 1 stores "1".
            // Text such as "yes" in the store throws FormatException on read.
            get { if (GetValue("IsArrange") != null && GetValue("IsArrange") != "") return Convert.ToInt32(GetValue("IsArrange")); else return 0; }
            set { SetValue("IsArrange", value.ToString()); }
        }

        public string ArrangeUserCode
        {
            // ArrangeUserCode and ArrangeDate are kept under their own keys, separate from
            // AuditUserCode and AuditDate.
            get { if (GetValue("ArrangeUserCode") != null && GetValue("ArrangeUserCode") != "") return GetValue("ArrangeUserCode"); else return null; }
            set { SetValue("ArrangeUserCode", value); }
        }

        public string ArrangeDate
        {
            get { if (GetValue("ArrangeDate") != null && GetValue("ArrangeDate") != "") return GetValue("ArrangeDate"); else return null; }
            set { SetValue("ArrangeDate", value); }
        }

        public string AuditDate
        {
            get { if (GetValue("AuditDate") != null && GetValue("AuditDate") != "") return GetValue("AuditDate"); else return null; }
            set { SetValue("AuditDate", value); }
        }

        public string AuditUserCode
        {
            get { if (GetValue("AuditUserCode") != null && GetValue("AuditUserCode") != "") return GetValue("AuditUserCode"); else return null; }
            set { SetValue("AuditUserCode", value); }
        }

        public int IsDelete
        {
            // Convert.ToInt32 rejects "0x1" with FormatException, so only decimal integer text
            // works here.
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
