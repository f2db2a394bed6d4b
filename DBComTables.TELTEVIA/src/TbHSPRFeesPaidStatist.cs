/*
 * Gives one record typed properties over string values kept by the inherited GetValue and
 * SetValue, each under a key equal to the property name. It holds the identifiers StatID, CommID,
 * UserCode and CostID, the text values StatStartDate and StatEndDate, an integer StatType,
 * fourteen decimal amounts and an SQLEx string. Getters return 0 or null when the stored text is
 * null or empty and otherwise parse it under the current culture. Setters store the ToString
 * output.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    /// <summary>
    /// No fields are declared, so everything serialization carries sits in the base class's value
    /// store.
    /// </summary>
    [Serializable]
    public class TbHSPRFeesPaidStatist : ExtensibleObjectBase
    {
        public TbHSPRFeesPaidStatist()
        {
        }

        /// <summary>
        /// Entry point for runtime deserialization; it forwards both arguments to the inherited
        /// Deserialize and adds nothing.
        /// </summary>
        public TbHSPRFeesPaidStatist(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long StatID
        {
            // Parsed as Int64, with null or empty giving 0 and non-numeric text throwing
            // FormatException from Convert.ToInt64.
            get { if (GetValue("StatID") != null && GetValue("StatID") != "") return Convert.ToInt64(GetValue("StatID")); else return 0; }
            set { SetValue("StatID", value.ToString()); }
        }

        public int CommID
        {
            // 32-bit here, so stored text above 2147483647 throws OverflowException rather than
            // wrapping.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string UserCode
        {
            // Kept as text, so leading zeros survive; empty reads as null.
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public string StatStartDate
        {
            // Returned exactly as stored, with no date parsing or format check, so any comparison
            // or ordering of dates is left to callers.
            get { if (GetValue("StatStartDate") != null && GetValue("StatStartDate") != "") return GetValue("StatStartDate"); else return null; }
            set { SetValue("StatStartDate", value); }
        }

        public string StatEndDate
        {
            // Handled like StatStartDate; nothing here checks that it falls after the start.
            get { if (GetValue("StatEndDate") != null && GetValue("StatEndDate") != "") return GetValue("StatEndDate"); else return null; }
            set { SetValue("StatEndDate", value); }
        }

        public int StatType
        {
            // An unrestricted int: any number passes through unchecked, and a missing value reads
            // as 0.
            get { if (GetValue("StatType") != null && GetValue("StatType") != "") return Convert.ToInt32(GetValue("StatType")); else return 0; }
            set { SetValue("StatType", value.ToString()); }
        }

        public decimal CurDueAmount
        {
            // Each decimal amount below follows this pattern: null or empty gives 0, and anything
            // else goes through Convert.ToDecimal under the current culture.
            get { if (GetValue("CurDueAmount") != null && GetValue("CurDueAmount") != "") return Convert.ToDecimal(GetValue("CurDueAmount")); else return 0; }
            set { SetValue("CurDueAmount", value.ToString()); }
        }

        public decimal BoforePaidCurAmount
        {
            get { if (GetValue("BoforePaidCurAmount") != null && GetValue("BoforePaidCurAmount") != "") return Convert.ToDecimal(GetValue("BoforePaidCurAmount")); else return 0; }
            set { SetValue("BoforePaidCurAmount", value.ToString()); }
        }

        public decimal CurPaidBoforeAmount
        {
            get { if (GetValue("CurPaidBoforeAmount") != null && GetValue("CurPaidBoforeAmount") != "") return Convert.ToDecimal(GetValue("CurPaidBoforeAmount")); else return 0; }
            set { SetValue("CurPaidBoforeAmount", value.ToString()); }
        }

        public decimal CurPaidCurAmount
        {
            get { if (GetValue("CurPaidCurAmount") != null && GetValue("CurPaidCurAmount") != "") return Convert.ToDecimal(GetValue("CurPaidCurAmount")); else return 0; }
            set { SetValue("CurPaidCurAmount", value.ToString()); }
        }

        public decimal CurPaidAfterAmount
        {
            get { if (GetValue("CurPaidAfterAmount") != null && GetValue("CurPaidAfterAmount") != "") return Convert.ToDecimal(GetValue("CurPaidAfterAmount")); else return 0; }
            set { SetValue("CurPaidAfterAmount", value.ToString()); }
        }

        public decimal CurPaidTotalAmount
        {
            // Stored under its own key, not derived, so this class does not keep it equal to any
            // sum of the other CurPaid amounts.
            get { if (GetValue("CurPaidTotalAmount") != null && GetValue("CurPaidTotalAmount") != "") return Convert.ToDecimal(GetValue("CurPaidTotalAmount")); else return 0; }
            set { SetValue("CurPaidTotalAmount", value.ToString()); }
        }

        public decimal AfterPaidCurAmount
        {
            get { if (GetValue("AfterPaidCurAmount") != null && GetValue("AfterPaidCurAmount") != "") return Convert.ToDecimal(GetValue("AfterPaidCurAmount")); else return 0; }
            set { SetValue("AfterPaidCurAmount", value.ToString()); }
        }

        public decimal AfterPaidBeforeAmount
        {
            get { if (GetValue("AfterPaidBeforeAmount") != null && GetValue("AfterPaidBeforeAmount") != "") return Convert.ToDecimal(GetValue("AfterPaidBeforeAmount")); else return 0; }
            set { SetValue("AfterPaidBeforeAmount", value.ToString()); }
        }

        public decimal DebtsCurAmount
        {
            get { if (GetValue("DebtsCurAmount") != null && GetValue("DebtsCurAmount") != "") return Convert.ToDecimal(GetValue("DebtsCurAmount")); else return 0; }
            set { SetValue("DebtsCurAmount", value.ToString()); }
        }

        public decimal DebtsBoforeAmount
        {
            get { if (GetValue("DebtsBoforeAmount") != null && GetValue("DebtsBoforeAmount") != "") return Convert.ToDecimal(GetValue("DebtsBoforeAmount")); else return 0; }
            set { SetValue("DebtsBoforeAmount", value.ToString()); }
        }

        public decimal PrecCurAmount
        {
            get { if (GetValue("PrecCurAmount") != null && GetValue("PrecCurAmount") != "") return Convert.ToDecimal(GetValue("PrecCurAmount")); else return 0; }
            set { SetValue("PrecCurAmount", value.ToString()); }
        }

        public decimal WaivCurAmount
        {
            get { if (GetValue("WaivCurAmount") != null && GetValue("WaivCurAmount") != "") return Convert.ToDecimal(GetValue("WaivCurAmount")); else return 0; }
            set { SetValue("WaivCurAmount", value.ToString()); }
        }

        public decimal RefundCurAmount
        {
            get { if (GetValue("RefundCurAmount") != null && GetValue("RefundCurAmount") != "") return Convert.ToDecimal(GetValue("RefundCurAmount")); else return 0; }
            set { SetValue("RefundCurAmount", value.ToString()); }
        }

        public decimal OffsetCurAmount
        {
            get { if (GetValue("OffsetCurAmount") != null && GetValue("OffsetCurAmount") != "") return Convert.ToDecimal(GetValue("OffsetCurAmount")); else return 0; }
            set { SetValue("OffsetCurAmount", value.ToString()); }
        }

        public string SQLEx
        {
            // Text under its own key, only stored and returned here.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
