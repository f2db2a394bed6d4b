/*
 * Keeps one record in the inherited name-keyed string store, with each property tied to the slot
 * of the same name. A read converts the slot text to the declared type, and a null or "" slot
 * gives null for strings or 0 for numbers. A write stores numbers as their ToString text and
 * strings as given. ChangeDate and the other text fields go through unparsed, so their format is
 * whatever the caller stored.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRLeaseContractChange : ExtensibleObjectBase
    {
        public TbHSPRLeaseContractChange()
        {
        }

        /// <summary>
        /// A constructor with this (SerializationInfo, StreamingContext) signature is the one
        /// ISerializable deserialization calls. It hands both arguments to the inherited
        /// Deserialize.
        /// </summary>
        public TbHSPRLeaseContractChange(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long ChangeID
        {
            // Setting 0 stores "0", which reads back as 0, the same as an empty slot. Through this
            // property a zero ID can't be told apart from an unset one.
            get { if (GetValue("ChangeID") != null && GetValue("ChangeID") != "") return Convert.ToInt64(GetValue("ChangeID")); else return 0; }
            set { SetValue("ChangeID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long ContID
        {
            get { if (GetValue("ContID") != null && GetValue("ContID") != "") return Convert.ToInt64(GetValue("ContID")); else return 0; }
            set { SetValue("ContID", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public string ChangeDate
        {
            get { if (GetValue("ChangeDate") != null && GetValue("ChangeDate") != "") return GetValue("ChangeDate"); else return null; }
            set { SetValue("ChangeDate", value); }
        }

        public string ChangeContent
        {
            get { if (GetValue("ChangeContent") != null && GetValue("ChangeContent") != "") return GetValue("ChangeContent"); else return null; }
            set { SetValue("ChangeContent", value); }
        }

        public int IsFee
        {
            // Convert.ToInt32 accepts only whole-number text. "1" gives 1, "1.0" throws
            // FormatException, and "2147483648" throws OverflowException.
            get { if (GetValue("IsFee") != null && GetValue("IsFee") != "") return Convert.ToInt32(GetValue("IsFee")); else return 0; }
            set { SetValue("IsFee", value.ToString()); }
        }

        public string ChangeDetail
        {
            get { if (GetValue("ChangeDetail") != null && GetValue("ChangeDetail") != "") return GetValue("ChangeDetail"); else return null; }
            set { SetValue("ChangeDetail", value); }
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

        public string IsDelete
        {
            // Unlike IsFee and IsAudit, IsDelete is typed as text here. A stored "0" comes back as
            // the string "0", and only null or "" map to null.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return GetValue("IsDelete"); else return null; }
            set { SetValue("IsDelete", value); }
        }

        public int IsAudit
        {
            get { if (GetValue("IsAudit") != null && GetValue("IsAudit") != "") return Convert.ToInt32(GetValue("IsAudit")); else return 0; }
            set { SetValue("IsAudit", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            // Assigning "" stores "", which then reads back as null, not as an empty string.
            set { SetValue("SQLEx", value); }
        }
    }
}
