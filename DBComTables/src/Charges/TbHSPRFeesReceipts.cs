/*
 * Holds one record as named text entries in the ExtensibleObjectBase store, with each property
 * going through GetValue to read and SetValue to write. Numeric properties parse the stored text
 * on every read and write it back with ToString. String properties return the text unchanged,
 * except that empty reads as null. Missing numbers read as 0. Its keys and types cover all of
 * those on TbHSPRFeesHostelRefund except Rowdata and CommandData, and it adds RenderCustName, the
 * IsRefer and Refer entries, and the AuditUserCode and AuditDate pair.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRFeesReceipts : ExtensibleObjectBase
    {
        /// <summary>
        /// Sets no values, so every numeric property reads 0 and every string property reads null
        /// until assigned.
        /// </summary>
        public TbHSPRFeesReceipts()
        {
        }

        /// <summary>
        /// Hands the SerializationInfo and StreamingContext to the base Deserialize, which
        /// repopulates the store that every property reads.
        /// </summary>
        public TbHSPRFeesReceipts(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Parsed as long with Convert.ToInt64. A stored "0" and a missing entry both read as 0.
        /// </summary>
        public long ReceID
        {
            get { if (GetValue("ReceID") != null && GetValue("ReceID") != "") return Convert.ToInt64(GetValue("ReceID")); else return 0; }
            set { SetValue("ReceID", value.ToString()); }
        }

        /// <summary>
        /// This is int, unlike the long IDs, so text beyond 2147483647 throws OverflowException on
        /// read.
        /// </summary>
        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// An empty string stored here reads back as null.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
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

        public string BillsSign
        {
            get { if (GetValue("BillsSign") != null && GetValue("BillsSign") != "") return GetValue("BillsSign"); else return null; }
            set { SetValue("BillsSign", value); }
        }

        /// <summary>
        /// Only stores what it is given. Nothing here increments the value, so a new count has to
        /// be computed by the caller and assigned.
        /// </summary>
        public int PrintTimes
        {
            get { if (GetValue("PrintTimes") != null && GetValue("PrintTimes") != "") return Convert.ToInt32(GetValue("PrintTimes")); else return 0; }
            set { SetValue("PrintTimes", value.ToString()); }
        }

        /// <summary>
        /// Date text is returned verbatim and never parsed, so its format is whatever was set.
        /// </summary>
        public string BillsDate
        {
            get { if (GetValue("BillsDate") != null && GetValue("BillsDate") != "") return GetValue("BillsDate"); else return null; }
            set { SetValue("BillsDate", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string ChargeMode
        {
            get { if (GetValue("ChargeMode") != null && GetValue("ChargeMode") != "") return GetValue("ChargeMode"); else return null; }
            set { SetValue("ChargeMode", value); }
        }

        /// <summary>
        /// A plain int. Any integer text is accepted, and a missing entry reads as 0.
        /// </summary>
        public int AccountWay
        {
            get { if (GetValue("AccountWay") != null && GetValue("AccountWay") != "") return Convert.ToInt32(GetValue("AccountWay")); else return 0; }
            set { SetValue("AccountWay", value.ToString()); }
        }

        public string ReceMemo
        {
            get { if (GetValue("ReceMemo") != null && GetValue("ReceMemo") != "") return GetValue("ReceMemo"); else return null; }
            set { SetValue("ReceMemo", value); }
        }

        /// <summary>
        /// Written with decimal.ToString and read with Convert.ToDecimal, both in the current
        /// culture. Under a dot-separator culture, 3.25m is stored as "3.25" and reads back as
        /// 3.25.
        /// </summary>
        public decimal PerSurplus
        {
            get { if (GetValue("PerSurplus") != null && GetValue("PerSurplus") != "") return Convert.ToDecimal(GetValue("PerSurplus")); else return 0; }
            set { SetValue("PerSurplus", value.ToString()); }
        }

        public decimal SurplusAmount
        {
            get { if (GetValue("SurplusAmount") != null && GetValue("SurplusAmount") != "") return Convert.ToDecimal(GetValue("SurplusAmount")); else return 0; }
            set { SetValue("SurplusAmount", value.ToString()); }
        }

        public decimal PrecAmount
        {
            get { if (GetValue("PrecAmount") != null && GetValue("PrecAmount") != "") return Convert.ToDecimal(GetValue("PrecAmount")); else return 0; }
            set { SetValue("PrecAmount", value.ToString()); }
        }

        /// <summary>
        /// PaidAmount, PrecAmount, PerSurplus and SurplusAmount are independent keys. No property
        /// computes one from the others, so keeping them consistent falls to the code that sets
        /// them.
        /// </summary>
        public decimal PaidAmount
        {
            get { if (GetValue("PaidAmount") != null && GetValue("PaidAmount") != "") return Convert.ToDecimal(GetValue("PaidAmount")); else return 0; }
            set { SetValue("PaidAmount", value.ToString()); }
        }

        /// <summary>
        /// An int with no range check. A missing entry reads the same as an explicit 0.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public long UseRepID
        {
            get { if (GetValue("UseRepID") != null && GetValue("UseRepID") != "") return Convert.ToInt64(GetValue("UseRepID")); else return 0; }
            set { SetValue("UseRepID", value.ToString()); }
        }

        /// <summary>
        /// InvoiceBill, InvoiceUnit, RemitterUnit, BankName, BankAccount and ChequeBill are free
        /// text, each under its own key, with no format checks.
        /// </summary>
        public string InvoiceBill
        {
            get { if (GetValue("InvoiceBill") != null && GetValue("InvoiceBill") != "") return GetValue("InvoiceBill"); else return null; }
            set { SetValue("InvoiceBill", value); }
        }

        public string InvoiceUnit
        {
            get { if (GetValue("InvoiceUnit") != null && GetValue("InvoiceUnit") != "") return GetValue("InvoiceUnit"); else return null; }
            set { SetValue("InvoiceUnit", value); }
        }

        public string RemitterUnit
        {
            get { if (GetValue("RemitterUnit") != null && GetValue("RemitterUnit") != "") return GetValue("RemitterUnit"); else return null; }
            set { SetValue("RemitterUnit", value); }
        }

        public string BankName
        {
            get { if (GetValue("BankName") != null && GetValue("BankName") != "") return GetValue("BankName"); else return null; }
            set { SetValue("BankName", value); }
        }

        public string BankAccount
        {
            get { if (GetValue("BankAccount") != null && GetValue("BankAccount") != "") return GetValue("BankAccount"); else return null; }
            set { SetValue("BankAccount", value); }
        }

        public string ChequeBill
        {
            get { if (GetValue("ChequeBill") != null && GetValue("ChequeBill") != "") return GetValue("ChequeBill"); else return null; }
            set { SetValue("ChequeBill", value); }
        }

        /// <summary>
        /// RenderType is an int and RenderCustID a long. Both default to 0 when the entry is null
        /// or empty.
        /// </summary>
        public int RenderType
        {
            get { if (GetValue("RenderType") != null && GetValue("RenderType") != "") return Convert.ToInt32(GetValue("RenderType")); else return 0; }
            set { SetValue("RenderType", value.ToString()); }
        }

        public long RenderCustID
        {
            get { if (GetValue("RenderCustID") != null && GetValue("RenderCustID") != "") return Convert.ToInt64(GetValue("RenderCustID")); else return 0; }
            set { SetValue("RenderCustID", value.ToString()); }
        }

        /// <summary>
        /// Kept as its own text key. It is not looked up from RenderCustID, so the two can differ
        /// if set separately.
        /// </summary>
        public string RenderCustName
        {
            get { if (GetValue("RenderCustName") != null && GetValue("RenderCustName") != "") return GetValue("RenderCustName"); else return null; }
            set { SetValue("RenderCustName", value); }
        }

        /// <summary>
        /// An int rather than a bool, so any integer text is accepted, and a missing entry reads 0.
        /// </summary>
        public int IsRefer
        {
            get { if (GetValue("IsRefer") != null && GetValue("IsRefer") != "") return Convert.ToInt32(GetValue("IsRefer")); else return 0; }
            set { SetValue("IsRefer", value.ToString()); }
        }

        /// <summary>
        /// ReferReason, ReferUserCode and ReferDate are independent text entries. Setting IsRefer
        /// does not touch them.
        /// </summary>
        public string ReferReason
        {
            get { if (GetValue("ReferReason") != null && GetValue("ReferReason") != "") return GetValue("ReferReason"); else return null; }
            set { SetValue("ReferReason", value); }
        }

        public string ReferUserCode
        {
            get { if (GetValue("ReferUserCode") != null && GetValue("ReferUserCode") != "") return GetValue("ReferUserCode"); else return null; }
            set { SetValue("ReferUserCode", value); }
        }

        public string ReferDate
        {
            get { if (GetValue("ReferDate") != null && GetValue("ReferDate") != "") return GetValue("ReferDate"); else return null; }
            set { SetValue("ReferDate", value); }
        }

        /// <summary>
        /// AuditUserCode and AuditDate are raw text, and nothing here requires either to be set
        /// together with the other.
        /// </summary>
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

        /// <summary>
        /// Parsed as long. Non-integer text throws FormatException on read.
        /// </summary>
        public long BillTypeID
        {
            get { if (GetValue("BillTypeID") != null && GetValue("BillTypeID") != "") return Convert.ToInt64(GetValue("BillTypeID")); else return 0; }
            set { SetValue("BillTypeID", value.ToString()); }
        }
    }
}
