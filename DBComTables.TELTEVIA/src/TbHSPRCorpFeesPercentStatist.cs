/*
 * Keeps one row of fee rate statistics in the keyed value store of ExtensibleObjectBase. The row
 * holds StatID, CommID, CommName and UserCode, then decimal amounts in Bef, Cur, After and EndCur
 * groups, the Total columns, DelAmount, and the rates FeesRate and FeesBackRate. Each read returns
 * 0 or null for a missing or empty entry and otherwise converts the stored text; each write stores
 * ToString text. Nothing in the class derives one value from others, so totals and rates hold only
 * what callers write.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRCorpFeesPercentStatist : ExtensibleObjectBase
    {
        public TbHSPRCorpFeesPercentStatist()
        {
        }

        public TbHSPRCorpFeesPercentStatist(SerializationInfo info, StreamingContext context)
        {
            // Restoring is done entirely by the base class's Deserialize, filling the store all
            // properties read from.
            Deserialize(info, context);
        }

        public long StatID
        {
            // StatID goes through Convert.ToInt64, while CommID uses Convert.ToInt32 and throws
            // OverflowException above 2147483647.
            get { if (GetValue("StatID") != null && GetValue("StatID") != "") return Convert.ToInt64(GetValue("StatID")); else return 0; }
            set { SetValue("StatID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string CommName
        {
            get { if (GetValue("CommName") != null && GetValue("CommName") != "") return GetValue("CommName"); else return null; }
            set { SetValue("CommName", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public decimal BefDebts
        {
            // BefDebts and BefDebtsTotal are separate entries: setting BefDebts to 50 leaves
            // BefDebtsTotal at its own stored value.
            get { if (GetValue("BefDebts") != null && GetValue("BefDebts") != "") return Convert.ToDecimal(GetValue("BefDebts")); else return 0; }
            set { SetValue("BefDebts", value.ToString()); }
        }

        public decimal DueAmount
        {
            get { if (GetValue("DueAmount") != null && GetValue("DueAmount") != "") return Convert.ToDecimal(GetValue("DueAmount")); else return 0; }
            set { SetValue("DueAmount", value.ToString()); }
        }

        public decimal CurPaidBefAmount
        {
            // CurPaid, CurOffset and CurWaiv each come in Bef and Cur forms, plus
            // CurPaidAfterAmount for paid only. All are plain stored decimals, and no sum is
            // enforced between them.
            get { if (GetValue("CurPaidBefAmount") != null && GetValue("CurPaidBefAmount") != "") return Convert.ToDecimal(GetValue("CurPaidBefAmount")); else return 0; }
            set { SetValue("CurPaidBefAmount", value.ToString()); }
        }

        public decimal CurOffsetBefAmount
        {
            get { if (GetValue("CurOffsetBefAmount") != null && GetValue("CurOffsetBefAmount") != "") return Convert.ToDecimal(GetValue("CurOffsetBefAmount")); else return 0; }
            set { SetValue("CurOffsetBefAmount", value.ToString()); }
        }

        public decimal CurWaivBefAmount
        {
            get { if (GetValue("CurWaivBefAmount") != null && GetValue("CurWaivBefAmount") != "") return Convert.ToDecimal(GetValue("CurWaivBefAmount")); else return 0; }
            set { SetValue("CurWaivBefAmount", value.ToString()); }
        }

        public decimal CurPaidCurAmount
        {
            get { if (GetValue("CurPaidCurAmount") != null && GetValue("CurPaidCurAmount") != "") return Convert.ToDecimal(GetValue("CurPaidCurAmount")); else return 0; }
            set { SetValue("CurPaidCurAmount", value.ToString()); }
        }

        public decimal CurOffsetCurAmount
        {
            get { if (GetValue("CurOffsetCurAmount") != null && GetValue("CurOffsetCurAmount") != "") return Convert.ToDecimal(GetValue("CurOffsetCurAmount")); else return 0; }
            set { SetValue("CurOffsetCurAmount", value.ToString()); }
        }

        public decimal CurWaivCurAmount
        {
            get { if (GetValue("CurWaivCurAmount") != null && GetValue("CurWaivCurAmount") != "") return Convert.ToDecimal(GetValue("CurWaivCurAmount")); else return 0; }
            set { SetValue("CurWaivCurAmount", value.ToString()); }
        }

        public decimal CurPaidAfterAmount
        {
            // CurPaidAfterAmount has no offset or waiver counterpart in this class, so only the
            // paid figure has a third, After part.
            get { if (GetValue("CurPaidAfterAmount") != null && GetValue("CurPaidAfterAmount") != "") return Convert.ToDecimal(GetValue("CurPaidAfterAmount")); else return 0; }
            set { SetValue("CurPaidAfterAmount", value.ToString()); }
        }

        public decimal EndCurPaidAmount
        {
            // The EndCur group uses the same key names as TbHSPRCorpFeesPaidStatist, so data
            // filled under those keys reads the same way through either class.
            get { if (GetValue("EndCurPaidAmount") != null && GetValue("EndCurPaidAmount") != "") return Convert.ToDecimal(GetValue("EndCurPaidAmount")); else return 0; }
            set { SetValue("EndCurPaidAmount", value.ToString()); }
        }

        public decimal EndCurOffsetAmount
        {
            get { if (GetValue("EndCurOffsetAmount") != null && GetValue("EndCurOffsetAmount") != "") return Convert.ToDecimal(GetValue("EndCurOffsetAmount")); else return 0; }
            set { SetValue("EndCurOffsetAmount", value.ToString()); }
        }

        public decimal EndCurWaivAmount
        {
            get { if (GetValue("EndCurWaivAmount") != null && GetValue("EndCurWaivAmount") != "") return Convert.ToDecimal(GetValue("EndCurWaivAmount")); else return 0; }
            set { SetValue("EndCurWaivAmount", value.ToString()); }
        }

        public decimal EndCurDebtsAmount
        {
            get { if (GetValue("EndCurDebtsAmount") != null && GetValue("EndCurDebtsAmount") != "") return Convert.ToDecimal(GetValue("EndCurDebtsAmount")); else return 0; }
            set { SetValue("EndCurDebtsAmount", value.ToString()); }
        }

        public decimal EndCurRefundAmount
        {
            get { if (GetValue("EndCurRefundAmount") != null && GetValue("EndCurRefundAmount") != "") return Convert.ToDecimal(GetValue("EndCurRefundAmount")); else return 0; }
            set { SetValue("EndCurRefundAmount", value.ToString()); }
        }

        public decimal PreCAmount
        {
            // The key is spelled "PreCAmount", which differs in case from "PrecAmount" in
            // TbHSPRCorpFeesIntegrateStatist and from "PrecCurAmount" in the paid statistics row.
            get { if (GetValue("PreCAmount") != null && GetValue("PreCAmount") != "") return Convert.ToDecimal(GetValue("PreCAmount")); else return 0; }
            set { SetValue("PreCAmount", value.ToString()); }
        }

        public decimal BefDebtsTotal
        {
            get { if (GetValue("BefDebtsTotal") != null && GetValue("BefDebtsTotal") != "") return Convert.ToDecimal(GetValue("BefDebtsTotal")); else return 0; }
            set { SetValue("BefDebtsTotal", value.ToString()); }
        }

        public decimal DueAmountTotal
        {
            // DueAmountTotal is not computed from DueAmount. With DueAmount at 100 and no
            // DueAmountTotal entry, it reads 0.
            get { if (GetValue("DueAmountTotal") != null && GetValue("DueAmountTotal") != "") return Convert.ToDecimal(GetValue("DueAmountTotal")); else return 0; }
            set { SetValue("DueAmountTotal", value.ToString()); }
        }

        public decimal PaidAmountTotal
        {
            get { if (GetValue("PaidAmountTotal") != null && GetValue("PaidAmountTotal") != "") return Convert.ToDecimal(GetValue("PaidAmountTotal")); else return 0; }
            set { SetValue("PaidAmountTotal", value.ToString()); }
        }

        public decimal OffsetAmountTotal
        {
            // A numeric string beyond the decimal range makes Convert.ToDecimal throw
            // OverflowException when any of these totals is read.
            get { if (GetValue("OffsetAmountTotal") != null && GetValue("OffsetAmountTotal") != "") return Convert.ToDecimal(GetValue("OffsetAmountTotal")); else return 0; }
            set { SetValue("OffsetAmountTotal", value.ToString()); }
        }

        public decimal WaivAmountTotal
        {
            get { if (GetValue("WaivAmountTotal") != null && GetValue("WaivAmountTotal") != "") return Convert.ToDecimal(GetValue("WaivAmountTotal")); else return 0; }
            set { SetValue("WaivAmountTotal", value.ToString()); }
        }

        public decimal DebtsAmountTotal
        {
            get { if (GetValue("DebtsAmountTotal") != null && GetValue("DebtsAmountTotal") != "") return Convert.ToDecimal(GetValue("DebtsAmountTotal")); else return 0; }
            set { SetValue("DebtsAmountTotal", value.ToString()); }
        }

        public decimal DelAmount
        {
            // DelAmount reads 0 when absent, the same as an explicit "0".
            get { if (GetValue("DelAmount") != null && GetValue("DelAmount") != "") return Convert.ToDecimal(GetValue("DelAmount")); else return 0; }
            set { SetValue("DelAmount", value.ToString()); }
        }

        public decimal FeesRate
        {
            // FeesRate and FeesBackRate are stored as written, neither derived from the amounts
            // nor scaled. A rate written as 0.85 reads 0.85 and one written as 85 reads 85, so the
            // scale depends entirely on whoever fills the row.
            get { if (GetValue("FeesRate") != null && GetValue("FeesRate") != "") return Convert.ToDecimal(GetValue("FeesRate")); else return 0; }
            set { SetValue("FeesRate", value.ToString()); }
        }

        public decimal FeesBackRate
        {
            get { if (GetValue("FeesBackRate") != null && GetValue("FeesBackRate") != "") return Convert.ToDecimal(GetValue("FeesBackRate")); else return 0; }
            set { SetValue("FeesBackRate", value.ToString()); }
        }

        public string SQLEx
        {
            // SQLEx is kept as plain text and reads as null when empty or unset.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
