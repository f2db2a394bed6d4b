/*
 * Gives a typed view of one audit record held in the ExtensibleObjectBase value store, and every
 * property reads and writes the store under its own name through GetValue and SetValue. Text
 * properties give null when the value is missing or empty, and number properties give 0.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRRenoCustAudit : ExtensibleObjectBase
    {
        public TbHSPRRenoCustAudit()
        {
        }

        public TbHSPRRenoCustAudit(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public int IID
        {
            // IID is int in this class, so stored text above 2147483647, such as "3000000000",
            // makes Convert.ToInt32 throw OverflowException. RenoID below is read as long and
            // accepts the same text.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt32(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long RenoID
        {
            get { if (GetValue("RenoID") != null && GetValue("RenoID") != "") return Convert.ToInt64(GetValue("RenoID")); else return 0; }
            set { SetValue("RenoID", value.ToString()); }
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
            // AuditDate is kept as plain text with no date parsing or format check. Whatever
            // string was set comes back unchanged, except "", which reads as null.
            get { if (GetValue("AuditDate") != null && GetValue("AuditDate") != "") return GetValue("AuditDate"); else return null; }
            set { SetValue("AuditDate", value); }
        }

        public string AuditViews
        {
            get { if (GetValue("AuditViews") != null && GetValue("AuditViews") != "") return GetValue("AuditViews"); else return null; }
            set { SetValue("AuditViews", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }
    }
}
