/*
 * Holds one report row of text values behind typed properties, read through the inherited GetValue
 * and written through SetValue. The ids and flags are parsed as integers, the two date bounds as
 * DateTime and the amounts as decimal, all under the current culture on each read. A missing or
 * empty entry reads as 0, DateTime.MinValue or null depending on the type. Nothing here computes
 * one amount from another: each property is stored and read on its own key.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRRefundCollectReport : ExtensibleObjectBase
    {
        public TbHSPRRefundCollectReport()
        {
        }

        /// <summary>
        /// Deserialization constructor: all values come from the inherited Deserialize; the class
        /// sets none itself.
        /// </summary>
        public TbHSPRRefundCollectReport(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // Int32 parse on every read: "7" reads as 7, absent or empty reads as 0, and
            // out-of-range text throws OverflowException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long StatisticsID
        {
            // Int64 parse; absent or empty text gives 0, which matches a stored 0.
            get { if (GetValue("StatisticsID") != null && GetValue("StatisticsID") != "") return Convert.ToInt64(GetValue("StatisticsID")); else return 0; }
            set { SetValue("StatisticsID", value.ToString()); }
        }

        public int IsDelete
        {
            // Held as an int with no range check here, so any integer text round-trips. Absent
            // reads as 0, the same as an explicit 0.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string UserCode
        {
            // Empty or absent text reads as null.
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string CostCode
        {
            get { if (GetValue("CostCode") != null && GetValue("CostCode") != "") return GetValue("CostCode"); else return null; }
            set { SetValue("CostCode", value); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public DateTime BeginDate
        {
            // Written with DateTime.ToString and parsed with Convert.ToDateTime, both under the
            // current culture. Set then get gives the value back at the precision the general
            // format prints. Absent or empty text reads as DateTime.MinValue, so compare against
            // that to detect an unset bound.
            get { if (GetValue("BeginDate") != null && GetValue("BeginDate") != "") return Convert.ToDateTime(GetValue("BeginDate")); else return DateTime.MinValue; }
            set { SetValue("BeginDate", value.ToString()); }
        }

        public DateTime EndDate
        {
            // Same handling as BeginDate, and nothing here checks that EndDate is not before
            // BeginDate.
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return Convert.ToDateTime(GetValue("EndDate")); else return DateTime.MinValue; }
            set { SetValue("EndDate", value.ToString()); }
        }

        public decimal BeforeDueAmount
        {
            // Decimal text round-trips with its scale under one culture: 100.00 is stored as
            // "100.00" (or "100,00" where comma is the separator) and reads back as 100.00. Absent
            // reads as 0.
            get { if (GetValue("BeforeDueAmount") != null && GetValue("BeforeDueAmount") != "") return Convert.ToDecimal(GetValue("BeforeDueAmount")); else return 0; }
            set { SetValue("BeforeDueAmount", value.ToString()); }
        }

        public decimal BeforeChargeAmount
        {
            get { if (GetValue("BeforeChargeAmount") != null && GetValue("BeforeChargeAmount") != "") return Convert.ToDecimal(GetValue("BeforeChargeAmount")); else return 0; }
            set { SetValue("BeforeChargeAmount", value.ToString()); }
        }

        public decimal BeforePreAmount
        {
            get { if (GetValue("BeforePreAmount") != null && GetValue("BeforePreAmount") != "") return Convert.ToDecimal(GetValue("BeforePreAmount")); else return 0; }
            set { SetValue("BeforePreAmount", value.ToString()); }
        }

        public decimal BeforeOffsetPreAmount
        {
            // Parsed the same way as the other amounts; non-numeric text throws FormatException on
            // read rather than returning 0.
            get { if (GetValue("BeforeOffsetPreAmount") != null && GetValue("BeforeOffsetPreAmount") != "") return Convert.ToDecimal(GetValue("BeforeOffsetPreAmount")); else return 0; }
            set { SetValue("BeforeOffsetPreAmount", value.ToString()); }
        }

        public decimal BeforeRefundAmount
        {
            get { if (GetValue("BeforeRefundAmount") != null && GetValue("BeforeRefundAmount") != "") return Convert.ToDecimal(GetValue("BeforeRefundAmount")); else return 0; }
            set { SetValue("BeforeRefundAmount", value.ToString()); }
        }

        public decimal BeforePreRefundAmount
        {
            get { if (GetValue("BeforePreRefundAmount") != null && GetValue("BeforePreRefundAmount") != "") return Convert.ToDecimal(GetValue("BeforePreRefundAmount")); else return 0; }
            set { SetValue("BeforePreRefundAmount", value.ToString()); }
        }

        public decimal BeforeNoRefundAmount
        {
            get { if (GetValue("BeforeNoRefundAmount") != null && GetValue("BeforeNoRefundAmount") != "") return Convert.ToDecimal(GetValue("BeforeNoRefundAmount")); else return 0; }
            set { SetValue("BeforeNoRefundAmount", value.ToString()); }
        }

        public decimal ThisDueAmount
        {
            get { if (GetValue("ThisDueAmount") != null && GetValue("ThisDueAmount") != "") return Convert.ToDecimal(GetValue("ThisDueAmount")); else return 0; }
            set { SetValue("ThisDueAmount", value.ToString()); }
        }

        public decimal ThisChargeAmount
        {
            get { if (GetValue("ThisChargeAmount") != null && GetValue("ThisChargeAmount") != "") return Convert.ToDecimal(GetValue("ThisChargeAmount")); else return 0; }
            set { SetValue("ThisChargeAmount", value.ToString()); }
        }

        public decimal ThisPreAmount
        {
            get { if (GetValue("ThisPreAmount") != null && GetValue("ThisPreAmount") != "") return Convert.ToDecimal(GetValue("ThisPreAmount")); else return 0; }
            set { SetValue("ThisPreAmount", value.ToString()); }
        }

        public decimal ThisOffsetPreAmount
        {
            get { if (GetValue("ThisOffsetPreAmount") != null && GetValue("ThisOffsetPreAmount") != "") return Convert.ToDecimal(GetValue("ThisOffsetPreAmount")); else return 0; }
            set { SetValue("ThisOffsetPreAmount", value.ToString()); }
        }

        public decimal ThisAllChargeAmount
        {
            // Stored on its own key and not summed from the This amounts by any code here.
            get { if (GetValue("ThisAllChargeAmount") != null && GetValue("ThisAllChargeAmount") != "") return Convert.ToDecimal(GetValue("ThisAllChargeAmount")); else return 0; }
            set { SetValue("ThisAllChargeAmount", value.ToString()); }
        }

        public decimal ThisRefundAmount
        {
            get { if (GetValue("ThisRefundAmount") != null && GetValue("ThisRefundAmount") != "") return Convert.ToDecimal(GetValue("ThisRefundAmount")); else return 0; }
            set { SetValue("ThisRefundAmount", value.ToString()); }
        }

        public decimal ThisPreRefundAmount
        {
            get { if (GetValue("ThisPreRefundAmount") != null && GetValue("ThisPreRefundAmount") != "") return Convert.ToDecimal(GetValue("ThisPreRefundAmount")); else return 0; }
            set { SetValue("ThisPreRefundAmount", value.ToString()); }
        }

        public decimal AfterAmount
        {
            // An independent stored value: no code here derives it from the Before and This
            // amounts, so whoever fills the row has to keep them consistent.
            get { if (GetValue("AfterAmount") != null && GetValue("AfterAmount") != "") return Convert.ToDecimal(GetValue("AfterAmount")); else return 0; }
            set { SetValue("AfterAmount", value.ToString()); }
        }

        public decimal BeforeWaivAmount
        {
            // Absent or empty text reads as 0, like every decimal property in this class.
            get { if (GetValue("BeforeWaivAmount") != null && GetValue("BeforeWaivAmount") != "") return Convert.ToDecimal(GetValue("BeforeWaivAmount")); else return 0; }
            set { SetValue("BeforeWaivAmount", value.ToString()); }
        }

        public decimal ThisWaivAmount
        {
            // Decimal parse under the current culture on each read, with 0 for absent or empty
            // text.
            get { if (GetValue("ThisWaivAmount") != null && GetValue("ThisWaivAmount") != "") return Convert.ToDecimal(GetValue("ThisWaivAmount")); else return 0; }
            set { SetValue("ThisWaivAmount", value.ToString()); }
        }
    }
}
