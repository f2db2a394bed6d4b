/*
 * Holds one audit entry for a contract as named string values in the base store, with each
 * property's own name as its key. IID and ContID parse as Int64 and CommID as Int32 on every read,
 * falling back to 0 when empty. The text properties fall back to null, and AuditDate is kept as
 * raw text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRContractAudit : ExtensibleObjectBase
    {
        public TbHSPRContractAudit()
        {
        }

        public TbHSPRContractAudit(SerializationInfo info, StreamingContext context)
        {
            // Delegates to the base Deserialize; malformed numbers surface only when their getters
            // are read.
            Deserialize(info, context);
        }

        public long IID
        {
            // Int64 parse: "5" gives 5, empty gives 0, and non-numeric text throws
            // FormatException.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long ContID
        {
            get { if (GetValue("ContID") != null && GetValue("ContID") != "") return Convert.ToInt64(GetValue("ContID")); else return 0; }
            // Same key name and long type as TbHSPRContract.ContID.
            set { SetValue("ContID", value.ToString()); }
        }

        public string AuditDep
        {
            get { if (GetValue("AuditDep") != null && GetValue("AuditDep") != "") return GetValue("AuditDep"); else return null; }
            set { SetValue("AuditDep", value); }
        }

        public string AuditMan
        {
            get { if (GetValue("AuditMan") != null && GetValue("AuditMan") != "") return GetValue("AuditMan"); else return null; }
            set { SetValue("AuditMan", value); }
        }

        public string AuditDate
        {
            get { if (GetValue("AuditDate") != null && GetValue("AuditDate") != "") return GetValue("AuditDate"); else return null; }
            // Raw text; no date parsing or format check.
            set { SetValue("AuditDate", value); }
        }

        public string AuditViews
        {
            get { if (GetValue("AuditViews") != null && GetValue("AuditViews") != "") return GetValue("AuditViews"); else return null; }
            // Returns the stored text as is, with empty mapped to null.
            set { SetValue("AuditViews", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
