/*
 * Gives typed access to one record keyed by year and month, over the string store from
 * ExtensibleObjectBase. Each getter reads the column text by name, returns 0 or null when it is
 * null or empty, and otherwise converts numbers with Convert. Each setter writes the value back as
 * text through SetValue. Fields do not depend on each other.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRRevenueFeesSeach : ExtensibleObjectBase
    {
        public TbHSPRRevenueFeesSeach()
        {
        }

        public TbHSPRRevenueFeesSeach(SerializationInfo info, StreamingContext context)
        {
            // Used by runtime serialization; the base Deserialize refills the column values.
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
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

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public int FeesYear
        {
            // FeesYear and FeesMonth are plain ints with no range check. Setting FeesMonth to 13
            // stores "13" and reads back 13, and an unset month reads as 0 rather than as a valid
            // month.
            get { if (GetValue("FeesYear") != null && GetValue("FeesYear") != "") return Convert.ToInt32(GetValue("FeesYear")); else return 0; }
            set { SetValue("FeesYear", value.ToString()); }
        }

        public int FeesMonth
        {
            get { if (GetValue("FeesMonth") != null && GetValue("FeesMonth") != "") return Convert.ToInt32(GetValue("FeesMonth")); else return 0; }
            set { SetValue("FeesMonth", value.ToString()); }
        }

        public decimal BudgetAmount
        {
            // BudgetAmount and DueAmount are stored independently, and no difference or total
            // between them is kept here. Both round-trip through the current culture's decimal
            // text.
            get { if (GetValue("BudgetAmount") != null && GetValue("BudgetAmount") != "") return Convert.ToDecimal(GetValue("BudgetAmount")); else return 0; }
            set { SetValue("BudgetAmount", value.ToString()); }
        }

        public decimal DueAmount
        {
            get { if (GetValue("DueAmount") != null && GetValue("DueAmount") != "") return Convert.ToDecimal(GetValue("DueAmount")); else return 0; }
            set { SetValue("DueAmount", value.ToString()); }
        }

        public string UserCode
        {
            // The user code is kept as text with no trimming, so " A1" and "A1" are stored as
            // different values.
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public int IsStatistics
        {
            // Reads 0 when unset, which matches an explicitly stored 0.
            get { if (GetValue("IsStatistics") != null && GetValue("IsStatistics") != "") return Convert.ToInt32(GetValue("IsStatistics")); else return 0; }
            set { SetValue("IsStatistics", value.ToString()); }
        }

        public string ExceptionMemo
        {
            // Free-text note. An empty string is returned as null.
            get { if (GetValue("ExceptionMemo") != null && GetValue("ExceptionMemo") != "") return GetValue("ExceptionMemo"); else return null; }
            set { SetValue("ExceptionMemo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
