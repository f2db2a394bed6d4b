/*
 * Holds one record in the inherited string store, one slot per property name. A getter returns
 * null for a string or 0 for a number when the slot is null or "", and otherwise converts the
 * text. A setter writes numbers through ToString and strings as given. CommID is long in this
 * record, while the other records in this set declare it int.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRLeaseContractEnd : ExtensibleObjectBase
    {
        public TbHSPRLeaseContractEnd()
        {
        }

        /// <summary>
        /// ISerializable deserialization calls a constructor with this signature. It passes the
        /// data to the inherited Deserialize.
        /// </summary>
        public TbHSPRLeaseContractEnd(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long EndID
        {
            // Each read calls GetValue up to three times: once for the null check, once for the ""
            // check and once for the conversion.
            get { if (GetValue("EndID") != null && GetValue("EndID") != "") return Convert.ToInt64(GetValue("EndID")); else return 0; }
            set { SetValue("EndID", value.ToString()); }
        }

        public long CommID
        {
            // CommID is a long here, so a stored "3000000000" reads fine. The same text would
            // throw OverflowException through the int CommID getters of the change, renewal,
            // adjunct and setting records.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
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

        public string EndData
        {
            // EndData comes back as the raw stored text with no date parsing, and an empty slot
            // yields null rather than "".
            get { if (GetValue("EndData") != null && GetValue("EndData") != "") return GetValue("EndData"); else return null; }
            set { SetValue("EndData", value); }
        }

        public int IsFee
        {
            get { if (GetValue("IsFee") != null && GetValue("IsFee") != "") return Convert.ToInt32(GetValue("IsFee")); else return 0; }
            set { SetValue("IsFee", value.ToString()); }
        }

        public string EndContent
        {
            get { if (GetValue("EndContent") != null && GetValue("EndContent") != "") return GetValue("EndContent"); else return null; }
            set { SetValue("EndContent", value); }
        }

        public string EndDetail
        {
            get { if (GetValue("EndDetail") != null && GetValue("EndDetail") != "") return GetValue("EndDetail"); else return null; }
            set { SetValue("EndDetail", value); }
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
            // IsDelete is an int flag here, so "1" reads as 1 and an empty slot as 0. The change
            // record keeps a field of the same name as a string instead.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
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
            // The text passes through unchanged; storing "" makes the getter return null.
            set { SetValue("SQLEx", value); }
        }
    }
}
