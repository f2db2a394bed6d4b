/*
 * Presents one record of identifiers, status integers, decimal amounts and text fields as typed
 * properties backed by the base object's keyed string store. Each getter fetches its key with
 * GetValue and maps null or "" to 0 or null. Otherwise it converts with Convert.ToInt64, ToInt32
 * or ToDecimal, or returns the text unchanged. Each setter stores the value's string form under
 * the same key. Several amount-like properties here are strings while others are decimals, so
 * which accessor is used decides whether the caller gets parsed numbers or raw text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRRefundFees : ExtensibleObjectBase
    {
        public TbHSPRRefundFees()
        {
        }

        /// <summary>
        /// Passes SerializationInfo and StreamingContext to the base Deserialize, which rebuilds
        /// the keyed values; no setter runs here.
        /// </summary>
        public TbHSPRRefundFees(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Long IDs read 0 when their text is null or "", so an unsaved record and an ID explicitly
        /// set to 0 look the same to callers.
        /// </summary>
        public long RefundID
        {
            get { if (GetValue("RefundID") != null && GetValue("RefundID") != "") return Convert.ToInt64(GetValue("RefundID")); else return 0; }
            set { SetValue("RefundID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// RecdID, CostID, CustID, RoomID and FeesID are independent long keys. Non-integer text in
        /// any of them throws FormatException when read.
        /// </summary>
        public long RecdID
        {
            get { if (GetValue("RecdID") != null && GetValue("RecdID") != "") return Convert.ToInt64(GetValue("RecdID")); else return 0; }
            set { SetValue("RecdID", value.ToString()); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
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

        public long FeesID
        {
            get { if (GetValue("FeesID") != null && GetValue("FeesID") != "") return Convert.ToInt64(GetValue("FeesID")); else return 0; }
            set { SetValue("FeesID", value.ToString()); }
        }

        /// <summary>
        /// The property name and its key string are both "OffsetIID" and must stay identical in
        /// getter and setter, or writes and reads will address different entries.
        /// </summary>
        public long OffsetIID
        {
            get { if (GetValue("OffsetIID") != null && GetValue("OffsetIID") != "") return Convert.ToInt64(GetValue("OffsetIID")); else return 0; }
            set { SetValue("OffsetIID", value.ToString()); }
        }

        /// <summary>
        /// IsRefund, IsDelete and IsAudit are plain ints. Unset reads as 0, and any stored integer
        /// is returned as is, without limiting it to 0 or 1.
        /// </summary>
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

        public int IsAudit
        {
            get { if (GetValue("IsAudit") != null && GetValue("IsAudit") != "") return Convert.ToInt32(GetValue("IsAudit")); else return 0; }
            set { SetValue("IsAudit", value.ToString()); }
        }

        /// <summary>
        /// Date and time values here, like SubDatatime, are stored as raw strings with no parsing,
        /// so their format is whatever the caller wrote.
        /// </summary>
        public string SubDatatime
        {
            get { if (GetValue("SubDatatime") != null && GetValue("SubDatatime") != "") return GetValue("SubDatatime"); else return null; }
            set { SetValue("SubDatatime", value); }
        }

        public string SubUserCode
        {
            get { if (GetValue("SubUserCode") != null && GetValue("SubUserCode") != "") return GetValue("SubUserCode"); else return null; }
            set { SetValue("SubUserCode", value); }
        }

        public string RefundMemo
        {
            get { if (GetValue("RefundMemo") != null && GetValue("RefundMemo") != "") return GetValue("RefundMemo"); else return null; }
            set { SetValue("RefundMemo", value); }
        }

        /// <summary>
        /// The three CanRefund properties are strings, not decimals: the getter returns the stored
        /// text without converting it. A caller comparing them with RefundAmount must parse them
        /// first, and "" comes back as null.
        /// </summary>
        public string CanRefundAmount
        {
            get { if (GetValue("CanRefundAmount") != null && GetValue("CanRefundAmount") != "") return GetValue("CanRefundAmount"); else return null; }
            set { SetValue("CanRefundAmount", value); }
        }

        public string CanRefundLateFeeAmount
        {
            get { if (GetValue("CanRefundLateFeeAmount") != null && GetValue("CanRefundLateFeeAmount") != "") return GetValue("CanRefundLateFeeAmount"); else return null; }
            set { SetValue("CanRefundLateFeeAmount", value); }
        }

        public string CanRefundPrecAmount
        {
            get { if (GetValue("CanRefundPrecAmount") != null && GetValue("CanRefundPrecAmount") != "") return GetValue("CanRefundPrecAmount"); else return null; }
            set { SetValue("CanRefundPrecAmount", value); }
        }

        /// <summary>
        /// Decimal read and write use the current culture: 150.00m is stored as "150.00", and
        /// reading it under a culture with a different decimal separator can misparse or throw.
        /// </summary>
        public decimal RefundAmount
        {
            get { if (GetValue("RefundAmount") != null && GetValue("RefundAmount") != "") return Convert.ToDecimal(GetValue("RefundAmount")); else return 0; }
            set { SetValue("RefundAmount", value.ToString()); }
        }

        public string RefundDate
        {
            get { if (GetValue("RefundDate") != null && GetValue("RefundDate") != "") return GetValue("RefundDate"); else return null; }
            set { SetValue("RefundDate", value); }
        }

        public string RefundBillSNum
        {
            get { if (GetValue("RefundBillSNum") != null && GetValue("RefundBillSNum") != "") return GetValue("RefundBillSNum"); else return null; }
            set { SetValue("RefundBillSNum", value); }
        }

        public string DrawMoneyMan
        {
            get { if (GetValue("DrawMoneyMan") != null && GetValue("DrawMoneyMan") != "") return GetValue("DrawMoneyMan"); else return null; }
            set { SetValue("DrawMoneyMan", value); }
        }

        /// <summary>
        /// Text fields such as DrawIdentityCard are passed through unchanged; no length or format
        /// check happens in this class.
        /// </summary>
        public string DrawIdentityCard
        {
            get { if (GetValue("DrawIdentityCard") != null && GetValue("DrawIdentityCard") != "") return GetValue("DrawIdentityCard"); else return null; }
            set { SetValue("DrawIdentityCard", value); }
        }

        public string DrawDate
        {
            get { if (GetValue("DrawDate") != null && GetValue("DrawDate") != "") return GetValue("DrawDate"); else return null; }
            set { SetValue("DrawDate", value); }
        }

        public string HandleMan
        {
            get { if (GetValue("HandleMan") != null && GetValue("HandleMan") != "") return GetValue("HandleMan"); else return null; }
            set { SetValue("HandleMan", value); }
        }

        public string AcceptMan
        {
            get { if (GetValue("AcceptMan") != null && GetValue("AcceptMan") != "") return GetValue("AcceptMan"); else return null; }
            set { SetValue("AcceptMan", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        /// <summary>
        /// PrintTimes is an int read with Convert.ToInt32; a missing value reads as 0, the same as
        /// an explicit 0.
        /// </summary>
        public int PrintTimes
        {
            get { if (GetValue("PrintTimes") != null && GetValue("PrintTimes") != "") return Convert.ToInt32(GetValue("PrintTimes")); else return 0; }
            set { SetValue("PrintTimes", value.ToString()); }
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

        public string RefundMode
        {
            get { if (GetValue("RefundMode") != null && GetValue("RefundMode") != "") return GetValue("RefundMode"); else return null; }
            set { SetValue("RefundMode", value); }
        }

        /// <summary>
        /// RefundLateFeeAmount and RefundPrecAmount are decimals, unlike their CanRefund
        /// counterparts above, which stay as strings.
        /// </summary>
        public decimal RefundLateFeeAmount
        {
            get { if (GetValue("RefundLateFeeAmount") != null && GetValue("RefundLateFeeAmount") != "") return Convert.ToDecimal(GetValue("RefundLateFeeAmount")); else return 0; }
            set { SetValue("RefundLateFeeAmount", value.ToString()); }
        }

        public decimal RefundPrecAmount
        {
            get { if (GetValue("RefundPrecAmount") != null && GetValue("RefundPrecAmount") != "") return Convert.ToDecimal(GetValue("RefundPrecAmount")); else return 0; }
            set { SetValue("RefundPrecAmount", value.ToString()); }
        }

        /// <summary>
        /// WithholdAmount is a separate key, and nothing here subtracts it from or adds it to
        /// RefundAmount.
        /// </summary>
        public decimal WithholdAmount
        {
            get { if (GetValue("WithholdAmount") != null && GetValue("WithholdAmount") != "") return Convert.ToDecimal(GetValue("WithholdAmount")); else return 0; }
            set { SetValue("WithholdAmount", value.ToString()); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        /// <summary>
        /// BillTypeID is a long with the usual rules: null or "" reads as 0, and non-integer text
        /// throws FormatException.
        /// </summary>
        public long BillTypeID
        {
            get { if (GetValue("BillTypeID") != null && GetValue("BillTypeID") != "") return Convert.ToInt64(GetValue("BillTypeID")); else return 0; }
            set { SetValue("BillTypeID", value.ToString()); }
        }

        /// <summary>
        /// BatchCode returns null for "", so an empty batch code and an unset one are
        /// indistinguishable on read.
        /// </summary>
        public string BatchCode
        {
            get { if (GetValue("BatchCode") != null && GetValue("BatchCode") != "") return GetValue("BatchCode"); else return null; }
            set { SetValue("BatchCode", value); }
        }
    }
}
