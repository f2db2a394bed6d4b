/*
 * Gives typed access to one set of keyed values kept by the inherited store. It follows the same
 * read/write rules as the other classes here: getters call GetValue, numeric ones return 0 and
 * text ones null when the value is null or empty. Setters convert numbers with ToString and pass
 * text through unchanged to SetValue. Reading any property has no side effect on the store.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRLeaseEngageCalculate : ExtensibleObjectBase
    {
        public TbHSPRLeaseEngageCalculate()
        {
        }

        /// <summary>
        /// Restores the store from serialized data through the inherited Deserialize; an instance
        /// built this way needs no further setup before its getters are used.
        /// </summary>
        public TbHSPRLeaseEngageCalculate(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long CalculateID
        {
            get { if (GetValue("CalculateID") != null && GetValue("CalculateID") != "") return Convert.ToInt64(GetValue("CalculateID")); else return 0; }
            set { SetValue("CalculateID", value.ToString()); }
        }

        public long CommID
        {
            // CommID is read with Convert.ToInt64 here, while several other classes in this
            // namespace read the same key name with Convert.ToInt32. A value above 2147483647
            // therefore reads here but would throw OverflowException through those classes.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public long ContID
        {
            get { if (GetValue("ContID") != null && GetValue("ContID") != "") return Convert.ToInt64(GetValue("ContID")); else return 0; }
            set { SetValue("ContID", value.ToString()); }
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

        public long CostID
        {
            // Like the other IDs, a missing value reads as 0; callers cannot tell "not set" from a
            // stored zero.
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public string FeesDueDate
        {
            // Dates stay as strings. Comparisons or ranges between FeesStartDate and FeesEndDate
            // are not enforced by this class.
            get { if (GetValue("FeesDueDate") != null && GetValue("FeesDueDate") != "") return GetValue("FeesDueDate"); else return null; }
            set { SetValue("FeesDueDate", value); }
        }

        public string AccountsDueDate
        {
            get { if (GetValue("AccountsDueDate") != null && GetValue("AccountsDueDate") != "") return GetValue("AccountsDueDate"); else return null; }
            set { SetValue("AccountsDueDate", value); }
        }

        public string FeesStartDate
        {
            get { if (GetValue("FeesStartDate") != null && GetValue("FeesStartDate") != "") return GetValue("FeesStartDate"); else return null; }
            set { SetValue("FeesStartDate", value); }
        }

        public string FeesEndDate
        {
            get { if (GetValue("FeesEndDate") != null && GetValue("FeesEndDate") != "") return GetValue("FeesEndDate"); else return null; }
            set { SetValue("FeesEndDate", value); }
        }

        public decimal EngageAmount
        {
            // Stored as decimal text. A value such as "1,000.00" only parses if the current
            // culture accepts that grouping and separator.
            get { if (GetValue("EngageAmount") != null && GetValue("EngageAmount") != "") return Convert.ToDecimal(GetValue("EngageAmount")); else return 0; }
            set { SetValue("EngageAmount", value.ToString()); }
        }

        public int IsSuccess
        {
            // Kept as an integer, not a bool. Any integer text parses, so the class does not limit
            // it to 0 or 1. Example: stored "2" reads as 2, and stored "" reads as 0.
            get { if (GetValue("IsSuccess") != null && GetValue("IsSuccess") != "") return Convert.ToInt32(GetValue("IsSuccess")); else return 0; }
            set { SetValue("IsSuccess", value.ToString()); }
        }

        public string CalculateMemo
        {
            get { if (GetValue("CalculateMemo") != null && GetValue("CalculateMemo") != "") return GetValue("CalculateMemo"); else return null; }
            set { SetValue("CalculateMemo", value); }
        }

        public string SQLEx
        {
            // Passed through as opaque text; this class neither builds nor inspects its content.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
