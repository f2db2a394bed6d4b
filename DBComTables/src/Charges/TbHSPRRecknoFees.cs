/*
 * Wraps one record of counts, decimal amounts, date strings and identifiers in typed properties
 * over the base object's string store. Each getter reads its key and turns null or "" into 0 or
 * null. Otherwise it converts the text with Convert. Each setter writes the value's string form
 * back under the same key, so a value set here reads back unchanged, apart from empty text and
 * culture-dependent decimal formatting.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRRecknoFees : ExtensibleObjectBase
    {
        public TbHSPRRecknoFees()
        {
        }

        /// <summary>
        /// Hands SerializationInfo to the base Deserialize so the stored values are rebuilt without
        /// running any setter.
        /// </summary>
        public TbHSPRRecknoFees(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// CommID is an int here, as it is in the other classes of this namespace shown alongside
        /// it, while RecknoID below is a long; text for either outside its range throws
        /// OverflowException on read.
        /// </summary>
        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long RecknoID
        {
            get { if (GetValue("RecknoID") != null && GetValue("RecknoID") != "") return Convert.ToInt64(GetValue("RecknoID")); else return 0; }
            set { SetValue("RecknoID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// RecknoStateDate and RecknoEndDate are plain strings; nothing checks that either parses
        /// as a date or that one comes before the other.
        /// </summary>
        public string RecknoStateDate
        {
            get { if (GetValue("RecknoStateDate") != null && GetValue("RecknoStateDate") != "") return GetValue("RecknoStateDate"); else return null; }
            set { SetValue("RecknoStateDate", value); }
        }

        public string RecknoEndDate
        {
            get { if (GetValue("RecknoEndDate") != null && GetValue("RecknoEndDate") != "") return GetValue("RecknoEndDate"); else return null; }
            set { SetValue("RecknoEndDate", value); }
        }

        /// <summary>
        /// The seven decimal amounts are separate keys, and none is derived from another here. A
        /// caller that needs a total must compute it, and each unset amount reads as 0 in such a
        /// sum.
        /// </summary>
        public decimal DueAmount
        {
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
            get { if (GetValue("RefundAmount") != null && GetValue("RefundAmount") != "") return Convert.ToDecimal(GetValue("RefundAmount")); else return 0; }
            set { SetValue("RefundAmount", value.ToString()); }
        }

        public decimal SurplusAmount
        {
            get { if (GetValue("SurplusAmount") != null && GetValue("SurplusAmount") != "") return Convert.ToDecimal(GetValue("SurplusAmount")); else return 0; }
            set { SetValue("SurplusAmount", value.ToString()); }
        }

        /// <summary>
        /// Counts parse with Convert.ToInt32, so stored text such as "2.5" throws FormatException
        /// instead of being rounded.
        /// </summary>
        public int RoomCount
        {
            get { if (GetValue("RoomCount") != null && GetValue("RoomCount") != "") return Convert.ToInt32(GetValue("RoomCount")); else return 0; }
            set { SetValue("RoomCount", value.ToString()); }
        }

        public int CustCount
        {
            get { if (GetValue("CustCount") != null && GetValue("CustCount") != "") return Convert.ToInt32(GetValue("CustCount")); else return 0; }
            set { SetValue("CustCount", value.ToString()); }
        }

        public int LeaseCount
        {
            get { if (GetValue("LeaseCount") != null && GetValue("LeaseCount") != "") return Convert.ToInt32(GetValue("LeaseCount")); else return 0; }
            set { SetValue("LeaseCount", value.ToString()); }
        }

        public int CustTempCount
        {
            get { if (GetValue("CustTempCount") != null && GetValue("CustTempCount") != "") return Convert.ToInt32(GetValue("CustTempCount")); else return 0; }
            set { SetValue("CustTempCount", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string RecknoDate
        {
            get { if (GetValue("RecknoDate") != null && GetValue("RecknoDate") != "") return GetValue("RecknoDate"); else return null; }
            set { SetValue("RecknoDate", value); }
        }

        public string RepealDate
        {
            get { if (GetValue("RepealDate") != null && GetValue("RepealDate") != "") return GetValue("RepealDate"); else return null; }
            set { SetValue("RepealDate", value); }
        }

        /// <summary>
        /// IsDelete is a plain int. A missing value and a stored "0" both read as 0, and any other
        /// integer is returned as stored, not clamped to 0 or 1.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
