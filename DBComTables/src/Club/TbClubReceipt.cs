/*
 * Holds one receipt header as typed properties over the inherited string key/value store, plus a
 * static DataTable that lives outside that store. Each property uses its own name as the key.
 * Reads turn a missing or empty value into null for strings and 0 for numbers, and writes store
 * numbers through ToString. IDs are parsed as int or long and money amounts as decimal, so the
 * width chosen for each property sets the largest stored value it can read without overflow. No
 * property computes or checks another, so the amounts and flags hold only what callers put in.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubReceipt : ExtensibleObjectBase
    {
        public TbClubReceipt()
        {
        }

        public TbClubReceipt(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Static, so one table is shared by every TbClubReceipt instance and every thread in the
        /// process, and a value set while handling one receipt is seen by all others; it is not one
        /// of the GetValue/SetValue keys.
        /// </summary>
        public static DataTable SessionTbClubReceiptDetail { get; set; }

        public long ReceiptID
        {
            // Read with Convert.ToInt64, so any stored integer up to about 9.2e18 parses; a
            // missing or empty value yields 0, which cannot be told apart from a stored 0.
            get { if (GetValue("ReceiptID") != null && GetValue("ReceiptID") != "") return Convert.ToInt64(GetValue("ReceiptID")); else return 0; }
            set { SetValue("ReceiptID", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long WarehouseID
        {
            get { if (GetValue("WarehouseID") != null && GetValue("WarehouseID") != "") return Convert.ToInt64(GetValue("WarehouseID")); else return 0; }
            set { SetValue("WarehouseID", value.ToString()); }
        }

        public string ReceiptDate
        {
            get { if (GetValue("ReceiptDate") != null && GetValue("ReceiptDate") != "") return GetValue("ReceiptDate"); else return null; }
            set { SetValue("ReceiptDate", value); }
        }

        public string ReceiptSign
        {
            get { if (GetValue("ReceiptSign") != null && GetValue("ReceiptSign") != "") return GetValue("ReceiptSign"); else return null; }
            set { SetValue("ReceiptSign", value); }
        }

        public int ReceiptType
        {
            get { if (GetValue("ReceiptType") != null && GetValue("ReceiptType") != "") return Convert.ToInt32(GetValue("ReceiptType")); else return 0; }
            set { SetValue("ReceiptType", value.ToString()); }
        }

        /// <summary>
        /// Written with decimal.ToString and read with Convert.ToDecimal, both under the current
        /// culture; 12.5 is stored as "12.5" under a dot-decimal culture and reads back the same,
        /// so the round trip depends on both sides running under the same culture.
        /// </summary>
        public decimal PayAbleAmount
        {
            get { if (GetValue("PayAbleAmount") != null && GetValue("PayAbleAmount") != "") return Convert.ToDecimal(GetValue("PayAbleAmount")); else return 0; }
            set { SetValue("PayAbleAmount", value.ToString()); }
        }

        public decimal PaidAmount
        {
            get { if (GetValue("PaidAmount") != null && GetValue("PaidAmount") != "") return Convert.ToDecimal(GetValue("PaidAmount")); else return 0; }
            set { SetValue("PaidAmount", value.ToString()); }
        }

        /// <summary>
        /// None of the four amount properties is derived from the others; setting PayAbleAmount to
        /// 100 and PaidAmount to 40 leaves ReceAbleAmount at whatever was last stored, or 0 if
        /// nothing was.
        /// </summary>
        public decimal ReceAbleAmount
        {
            get { if (GetValue("ReceAbleAmount") != null && GetValue("ReceAbleAmount") != "") return Convert.ToDecimal(GetValue("ReceAbleAmount")); else return 0; }
            set { SetValue("ReceAbleAmount", value.ToString()); }
        }

        public decimal ReceAmount
        {
            get { if (GetValue("ReceAmount") != null && GetValue("ReceAmount") != "") return Convert.ToDecimal(GetValue("ReceAmount")); else return 0; }
            set { SetValue("ReceAmount", value.ToString()); }
        }

        public string HandledUserCode
        {
            get { if (GetValue("HandledUserCode") != null && GetValue("HandledUserCode") != "") return GetValue("HandledUserCode"); else return null; }
            set { SetValue("HandledUserCode", value); }
        }

        public string ReceiptMemo
        {
            get { if (GetValue("ReceiptMemo") != null && GetValue("ReceiptMemo") != "") return GetValue("ReceiptMemo"); else return null; }
            set { SetValue("ReceiptMemo", value); }
        }

        /// <summary>
        /// Parsed as int here, while TbClubSupplier reads its SupplierID as long, so a stored id
        /// above 2147483647 reads there but throws OverflowException here.
        /// </summary>
        public int SupplierID
        {
            get { if (GetValue("SupplierID") != null && GetValue("SupplierID") != "") return Convert.ToInt32(GetValue("SupplierID")); else return 0; }
            set { SetValue("SupplierID", value.ToString()); }
        }

        public string RegDate
        {
            get { if (GetValue("RegDate") != null && GetValue("RegDate") != "") return GetValue("RegDate"); else return null; }
            set { SetValue("RegDate", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public int IsCheck
        {
            get { if (GetValue("IsCheck") != null && GetValue("IsCheck") != "") return Convert.ToInt32(GetValue("IsCheck")); else return 0; }
            set { SetValue("IsCheck", value.ToString()); }
        }

        public int TreasuryType
        {
            get { if (GetValue("TreasuryType") != null && GetValue("TreasuryType") != "") return Convert.ToInt32(GetValue("TreasuryType")); else return 0; }
            set { SetValue("TreasuryType", value.ToString()); }
        }

        public string Mark
        {
            get { if (GetValue("Mark") != null && GetValue("Mark") != "") return GetValue("Mark"); else return null; }
            set { SetValue("Mark", value); }
        }

        /// <summary>
        /// Uses the same long parsing as WarehouseID but its own key, so setting one never changes
        /// the other.
        /// </summary>
        public long OutWarehouseID
        {
            get { if (GetValue("OutWarehouseID") != null && GetValue("OutWarehouseID") != "") return Convert.ToInt64(GetValue("OutWarehouseID")); else return 0; }
            set { SetValue("OutWarehouseID", value.ToString()); }
        }

        public string CheckUserCode
        {
            get { if (GetValue("CheckUserCode") != null && GetValue("CheckUserCode") != "") return GetValue("CheckUserCode"); else return null; }
            set { SetValue("CheckUserCode", value); }
        }

        /// <summary>
        /// Any int is accepted and stored as text; nothing here limits it to 0 or 1.
        /// </summary>
        public int IsOrgan
        {
            get { if (GetValue("IsOrgan") != null && GetValue("IsOrgan") != "") return Convert.ToInt32(GetValue("IsOrgan")); else return 0; }
            set { SetValue("IsOrgan", value.ToString()); }
        }

        public string DepCode
        {
            get { if (GetValue("DepCode") != null && GetValue("DepCode") != "") return GetValue("DepCode"); else return null; }
            set { SetValue("DepCode", value); }
        }

        public string MaterialUser
        {
            get { if (GetValue("MaterialUser") != null && GetValue("MaterialUser") != "") return GetValue("MaterialUser"); else return null; }
            set { SetValue("MaterialUser", value); }
        }

        public string SQLEx
        {
            // Returned as raw text like the other string fields; no property here parses it or
            // depends on it.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
