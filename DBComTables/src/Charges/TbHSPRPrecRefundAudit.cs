/*
 * Exposes one record's fields as typed properties over the inherited string store. The fields mix
 * long identifiers, a decimal amount, date and user-code strings, and three integer flags. Every
 * getter works alone: it reads its key, returns 0 or null when the text is missing or empty, and
 * otherwise converts it. No property here sets or checks IsAudit, IsRefund and IsDelete against
 * each other or against AuditDate.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRPrecRefundAudit : ExtensibleObjectBase
    {
        public TbHSPRPrecRefundAudit()
        {
        }

        /// <summary>
        /// Restores state only through the inherited Deserialize; no property gets a default here,
        /// so any key left unset reads as 0 or null.
        /// </summary>
        public TbHSPRPrecRefundAudit(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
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

        public long PrecID
        {
            get { if (GetValue("PrecID") != null && GetValue("PrecID") != "") return Convert.ToInt64(GetValue("PrecID")); else return 0; }
            set { SetValue("PrecID", value.ToString()); }
        }

        public decimal SubAmount
        {
            // SubAmount is parsed with the current culture. For example, "100.25" reads as 100.25
            // where the separator is a dot, while a culture with a comma separator reads it
            // differently or throws.
            get { if (GetValue("SubAmount") != null && GetValue("SubAmount") != "") return Convert.ToDecimal(GetValue("SubAmount")); else return 0; }
            set { SetValue("SubAmount", value.ToString()); }
        }

        public string SubDate
        {
            // SubDate and AuditDate are unparsed text, so ordering or comparing them as dates is
            // left to the caller.
            get { if (GetValue("SubDate") != null && GetValue("SubDate") != "") return GetValue("SubDate"); else return null; }
            set { SetValue("SubDate", value); }
        }

        public string SubUserCode
        {
            get { if (GetValue("SubUserCode") != null && GetValue("SubUserCode") != "") return GetValue("SubUserCode"); else return null; }
            set { SetValue("SubUserCode", value); }
        }

        public string SubMemo
        {
            get { if (GetValue("SubMemo") != null && GetValue("SubMemo") != "") return GetValue("SubMemo"); else return null; }
            set { SetValue("SubMemo", value); }
        }

        public long FeesID
        {
            // FeesID is stored as a plain long, and nothing here checks it against other data.
            get { if (GetValue("FeesID") != null && GetValue("FeesID") != "") return Convert.ToInt64(GetValue("FeesID")); else return 0; }
            set { SetValue("FeesID", value.ToString()); }
        }

        public string AuditUserCode
        {
            get { if (GetValue("AuditUserCode") != null && GetValue("AuditUserCode") != "") return GetValue("AuditUserCode"); else return null; }
            set { SetValue("AuditUserCode", value); }
        }

        public string AuditDate
        {
            get { if (GetValue("AuditDate") != null && GetValue("AuditDate") != "") return GetValue("AuditDate"); else return null; }
            set { SetValue("AuditDate", value); }
        }

        public int IsAudit
        {
            // IsAudit, IsRefund and IsDelete read as 0 when unset. Any other integer, not just 1,
            // comes back exactly as stored.
            get { if (GetValue("IsAudit") != null && GetValue("IsAudit") != "") return Convert.ToInt32(GetValue("IsAudit")); else return 0; }
            set { SetValue("IsAudit", value.ToString()); }
        }

        public int IsRefund
        {
            get { if (GetValue("IsRefund") != null && GetValue("IsRefund") != "") return Convert.ToInt32(GetValue("IsRefund")); else return 0; }
            set { SetValue("IsRefund", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
