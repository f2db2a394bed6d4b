/*
 * Keeps one row of paid fee statistics in the keyed value store of ExtensibleObjectBase. The row
 * holds StatID, CommID, CommName and UserCode, then decimal amounts in Cur and EndCur groups plus
 * DelAmount. Reads turn missing or empty entries into 0 or null and convert the rest with
 * Convert.ToInt64, Convert.ToInt32 or Convert.ToDecimal. Writes store ToString text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRCorpFeesPaidStatist : ExtensibleObjectBase
    {
        public TbHSPRCorpFeesPaidStatist()
        {
        }

        public TbHSPRCorpFeesPaidStatist(SerializationInfo info, StreamingContext context)
        {
            // State comes back only through the base class's Deserialize; the properties then read
            // from that restored store.
            Deserialize(info, context);
        }

        public long StatID
        {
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

        public decimal CurDueAmount
        {
            // Every decimal here is parsed from text on each access, so a stored "1,250.00" parses
            // as 1250.00 only under a culture whose group and decimal separators match it.
            get { if (GetValue("CurDueAmount") != null && GetValue("CurDueAmount") != "") return Convert.ToDecimal(GetValue("CurDueAmount")); else return 0; }
            set { SetValue("CurDueAmount", value.ToString()); }
        }

        public decimal EndCurPaidAmount
        {
            // EndCurPaidAmount and the other EndCur values are separate entries from PaidCurAmount
            // and its neighbours; setting one does not touch the other's entry here.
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
            // No property adds up the amounts. With CurDueAmount 100 and EndCurPaidAmount 70,
            // EndCurDebtsAmount still holds only what was written to it.
            get { if (GetValue("EndCurDebtsAmount") != null && GetValue("EndCurDebtsAmount") != "") return Convert.ToDecimal(GetValue("EndCurDebtsAmount")); else return 0; }
            set { SetValue("EndCurDebtsAmount", value.ToString()); }
        }

        public decimal EndCurRefundAmount
        {
            get { if (GetValue("EndCurRefundAmount") != null && GetValue("EndCurRefundAmount") != "") return Convert.ToDecimal(GetValue("EndCurRefundAmount")); else return 0; }
            set { SetValue("EndCurRefundAmount", value.ToString()); }
        }

        public decimal PrecCurAmount
        {
            get { if (GetValue("PrecCurAmount") != null && GetValue("PrecCurAmount") != "") return Convert.ToDecimal(GetValue("PrecCurAmount")); else return 0; }
            set { SetValue("PrecCurAmount", value.ToString()); }
        }

        public decimal PaidCurAmount
        {
            get { if (GetValue("PaidCurAmount") != null && GetValue("PaidCurAmount") != "") return Convert.ToDecimal(GetValue("PaidCurAmount")); else return 0; }
            set { SetValue("PaidCurAmount", value.ToString()); }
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

        public decimal DebtsCurAmount
        {
            // DebtsCurAmount can hold a negative value, since a stored "-20" parses to -20 through
            // Convert.ToDecimal.
            get { if (GetValue("DebtsCurAmount") != null && GetValue("DebtsCurAmount") != "") return Convert.ToDecimal(GetValue("DebtsCurAmount")); else return 0; }
            set { SetValue("DebtsCurAmount", value.ToString()); }
        }

        public decimal DelAmount
        {
            // DelAmount follows the absent-means-zero rule, so a row with no DelAmount entry reads
            // as 0 in any sum taken over these properties.
            get { if (GetValue("DelAmount") != null && GetValue("DelAmount") != "") return Convert.ToDecimal(GetValue("DelAmount")); else return 0; }
            set { SetValue("DelAmount", value.ToString()); }
        }

        public string SQLEx
        {
            // SQLEx is a text entry like CommName and UserCode, and an empty one reads as null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
