/*
 * Carries one record of amounts per cost item as typed properties over ExtensibleObjectBase's
 * string storage, keyed by property name. IDs are parsed as long, except CommID as int. The six
 * amounts are parsed as decimal and read as 0 when absent, while names, codes and the due date
 * stay strings. The class stores the amounts side by side and computes nothing from them, so no
 * relation such as due minus paid equals debts is enforced here.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRFeesIntegrateStatist : ExtensibleObjectBase
    {
        public TbHSPRFeesIntegrateStatist()
        {
        }

        public TbHSPRFeesIntegrateStatist(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long StatID
        {
            // StatID and CostID are long, so text up to 9223372036854775807 reads fine, and
            // anything larger throws OverflowException.
            get { if (GetValue("StatID") != null && GetValue("StatID") != "") return Convert.ToInt64(GetValue("StatID")); else return 0; }
            set { SetValue("StatID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public string CostName
        {
            // CostName is returned exactly as stored unless it is empty, which reads as null, so
            // callers that format it must handle null.
            get { if (GetValue("CostName") != null && GetValue("CostName") != "") return GetValue("CostName"); else return null; }
            set { SetValue("CostName", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string FeesDueDate
        {
            // FeesDueDate is a string, so sorting or comparing due dates is done on text by
            // whoever reads it.
            get { if (GetValue("FeesDueDate") != null && GetValue("FeesDueDate") != "") return GetValue("FeesDueDate"); else return null; }
            set { SetValue("FeesDueDate", value); }
        }

        public decimal DueAmount
        {
            // DueAmount, DebtsAmount, WaivAmount, PrecAmount, PaidAmount and RefundAmount each
            // read 0 when missing. For example, a record with only DueAmount set to 100 reads 0
            // for all the other five.
            get { if (GetValue("DueAmount") != null && GetValue("DueAmount") != "") return Convert.ToDecimal(GetValue("DueAmount")); else return 0; }
            set { SetValue("DueAmount", value.ToString()); }
        }

        public decimal DebtsAmount
        {
            get { if (GetValue("DebtsAmount") != null && GetValue("DebtsAmount") != "") return Convert.ToDecimal(GetValue("DebtsAmount")); else return 0; }
            set { SetValue("DebtsAmount", value.ToString()); }
        }

        public decimal WaivAmount
        {
            get { if (GetValue("WaivAmount") != null && GetValue("WaivAmount") != "") return Convert.ToDecimal(GetValue("WaivAmount")); else return 0; }
            set { SetValue("WaivAmount", value.ToString()); }
        }

        public decimal PrecAmount
        {
            // Each amount is written with decimal.ToString under the current culture, so 1234.5m
            // is stored as "1234.5" with no group separators, and reads back the same under that
            // culture.
            get { if (GetValue("PrecAmount") != null && GetValue("PrecAmount") != "") return Convert.ToDecimal(GetValue("PrecAmount")); else return 0; }
            set { SetValue("PrecAmount", value.ToString()); }
        }

        public decimal PaidAmount
        {
            get { if (GetValue("PaidAmount") != null && GetValue("PaidAmount") != "") return Convert.ToDecimal(GetValue("PaidAmount")); else return 0; }
            set { SetValue("PaidAmount", value.ToString()); }
        }

        public decimal RefundAmount
        {
            // RefundAmount is independent of PaidAmount here, so a refund larger than the paid
            // amount is stored without complaint.
            get { if (GetValue("RefundAmount") != null && GetValue("RefundAmount") != "") return Convert.ToDecimal(GetValue("RefundAmount")); else return 0; }
            set { SetValue("RefundAmount", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
