/*
 * Represents one record as typed properties over the string storage of ExtensibleObjectBase. Each
 * getter converts the text under a fixed key to long, int or decimal, or returns it, using 0 or
 * null for missing or empty text. Setters store ToString text, so numeric values are always
 * written as non-empty strings.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRFeesBillsStatistics : ExtensibleObjectBase
    {
        public TbHSPRFeesBillsStatistics()
        {
        }

        public TbHSPRFeesBillsStatistics(SerializationInfo info, StreamingContext context)
        {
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

        public string UserCode
        {
            // UserCode is kept as text, so a code like "007" keeps its leading zeros and an empty
            // code reads as null.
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
            // The start and end dates are independent strings, and nothing in this class checks
            // that the start comes before the end.
            get { if (GetValue("StatStartDate") != null && GetValue("StatStartDate") != "") return GetValue("StatStartDate"); else return null; }
            set { SetValue("StatStartDate", value); }
        }

        public string StatEndDate
        {
            get { if (GetValue("StatEndDate") != null && GetValue("StatEndDate") != "") return GetValue("StatEndDate"); else return null; }
            set { SetValue("StatEndDate", value); }
        }

        public int StatType
        {
            // StatType comes back as 0 for missing text, which is the same result as a stored "0",
            // so a missing type and type 0 cannot be told apart.
            get { if (GetValue("StatType") != null && GetValue("StatType") != "") return Convert.ToInt32(GetValue("StatType")); else return 0; }
            set { SetValue("StatType", value.ToString()); }
        }

        public decimal ChargeAmount
        {
            // ChargeAmount accepts negative text, so "-15.00" reads as -15.00m. Text with a
            // currency symbol, such as "$15", is outside the number style Convert.ToDecimal
            // accepts and throws FormatException.
            get { if (GetValue("ChargeAmount") != null && GetValue("ChargeAmount") != "") return Convert.ToDecimal(GetValue("ChargeAmount")); else return 0; }
            set { SetValue("ChargeAmount", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
