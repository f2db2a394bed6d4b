/*
 * Typed accessors for a setting record with ids, begin, end and due dates as text, and decimal
 * price, area and rate values, all kept as text in the ExtensibleObjectBase store. Numeric getters
 * parse with Convert and fall back to 0 on missing or empty text, while string getters fall back
 * to null. No property here derives a value from Price, Area or IncreRate.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRBudgetSetting : ExtensibleObjectBase
    {
        public TbHSPRBudgetSetting()
        {
        }

        public TbHSPRBudgetSetting(SerializationInfo info, StreamingContext context)
        {
            // Restores the stored values through Deserialize.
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

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public string DueDate
        {
            get { if (GetValue("DueDate") != null && GetValue("DueDate") != "") return GetValue("DueDate"); else return null; }
            set { SetValue("DueDate", value); }
        }

        /// <summary>
        /// BeginDate and EndDate are text, and their order is not checked here.
        /// </summary>
        public string BeginDate
        {
            get { if (GetValue("BeginDate") != null && GetValue("BeginDate") != "") return GetValue("BeginDate"); else return null; }
            set { SetValue("BeginDate", value); }
        }

        public string EndDate
        {
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        public decimal Price
        {
            // Price and Area are read with Convert.ToDecimal and written with decimal.ToString,
            // and both are culture-sensitive. A Price of 2.5 stored as "2.5" reads back as 2.5
            // under the same culture.
            get { if (GetValue("Price") != null && GetValue("Price") != "") return Convert.ToDecimal(GetValue("Price")); else return 0; }
            set { SetValue("Price", value.ToString()); }
        }

        public decimal Area
        {
            get { if (GetValue("Area") != null && GetValue("Area") != "") return Convert.ToDecimal(GetValue("Area")); else return 0; }
            set { SetValue("Area", value.ToString()); }
        }

        /// <summary>
        /// IncreType, IncreRate and IncrePeriod are stored independently. No check ties the rate to
        /// the type or keeps the period positive.
        /// </summary>
        public int IncreType
        {
            get { if (GetValue("IncreType") != null && GetValue("IncreType") != "") return Convert.ToInt32(GetValue("IncreType")); else return 0; }
            set { SetValue("IncreType", value.ToString()); }
        }

        public decimal IncreRate
        {
            // An unset rate reads as 0, the same as an explicit rate of 0.
            get { if (GetValue("IncreRate") != null && GetValue("IncreRate") != "") return Convert.ToDecimal(GetValue("IncreRate")); else return 0; }
            set { SetValue("IncreRate", value.ToString()); }
        }

        public int IncrePeriod
        {
            get { if (GetValue("IncrePeriod") != null && GetValue("IncrePeriod") != "") return Convert.ToInt32(GetValue("IncrePeriod")); else return 0; }
            set { SetValue("IncrePeriod", value.ToString()); }
        }

        public int IsDelete
        {
            // IsDelete is an int. Any stored integer text is returned as is, so values other than
            // 0 and 1 are not rejected.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
