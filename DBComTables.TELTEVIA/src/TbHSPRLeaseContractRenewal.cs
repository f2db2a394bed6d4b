/*
 * Represents one record kept as named string slots in the inherited store, with one slot per
 * property. Reading a property converts its slot text, and a null or "" slot becomes null for
 * strings or 0 for numbers. Writing stores numbers as their ToString text and strings as given.
 * RenewalDate and ReletDate are kept as plain strings that are never parsed or compared, so their
 * order and format depend on the caller.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRLeaseContractRenewal : ExtensibleObjectBase
    {
        public TbHSPRLeaseContractRenewal()
        {
        }

        /// <summary>
        /// ISerializable deserialization calls a constructor of this signature. Both arguments go
        /// to the inherited Deserialize.
        /// </summary>
        public TbHSPRLeaseContractRenewal(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long RenewalID
        {
            get { if (GetValue("RenewalID") != null && GetValue("RenewalID") != "") return Convert.ToInt64(GetValue("RenewalID")); else return 0; }
            set { SetValue("RenewalID", value.ToString()); }
        }

        public int CommID
        {
            // Convert.ToInt32 limits CommID here to int. "2147483647" reads back, but "2147483648"
            // throws OverflowException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public long ContID
        {
            get { if (GetValue("ContID") != null && GetValue("ContID") != "") return Convert.ToInt64(GetValue("ContID")); else return 0; }
            set { SetValue("ContID", value.ToString()); }
        }

        public string RenewalDate
        {
            get { if (GetValue("RenewalDate") != null && GetValue("RenewalDate") != "") return GetValue("RenewalDate"); else return null; }
            set { SetValue("RenewalDate", value); }
        }

        public string ReletDate
        {
            // Nothing here compares ReletDate with RenewalDate; both are stored and returned as
            // given text.
            get { if (GetValue("ReletDate") != null && GetValue("ReletDate") != "") return GetValue("ReletDate"); else return null; }
            set { SetValue("ReletDate", value); }
        }

        public int IsFee
        {
            // "1" reads as 1. An empty slot reads as 0, the same as a stored "0", so a 0 doesn't
            // show whether the flag was ever set.
            get { if (GetValue("IsFee") != null && GetValue("IsFee") != "") return Convert.ToInt32(GetValue("IsFee")); else return 0; }
            set { SetValue("IsFee", value.ToString()); }
        }

        public string RenewalDetail
        {
            get { if (GetValue("RenewalDetail") != null && GetValue("RenewalDetail") != "") return GetValue("RenewalDetail"); else return null; }
            set { SetValue("RenewalDetail", value); }
        }

        public string AuditPer
        {
            get { if (GetValue("AuditPer") != null && GetValue("AuditPer") != "") return GetValue("AuditPer"); else return null; }
            set { SetValue("AuditPer", value); }
        }

        public string ManagePer
        {
            get { if (GetValue("ManagePer") != null && GetValue("ManagePer") != "") return GetValue("ManagePer"); else return null; }
            set { SetValue("ManagePer", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            // The setter writes value.ToString() with no range check, so -1 is stored as "-1" and
            // read back as -1.
            set { SetValue("IsDelete", value.ToString()); }
        }

        public int IsAudit
        {
            get { if (GetValue("IsAudit") != null && GetValue("IsAudit") != "") return Convert.ToInt32(GetValue("IsAudit")); else return 0; }
            set { SetValue("IsAudit", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            // A null or "" value is stored as given, and the getter then returns null for both.
            set { SetValue("SQLEx", value); }
        }
    }
}
