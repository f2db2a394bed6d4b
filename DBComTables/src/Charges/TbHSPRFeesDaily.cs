/*
 * Stores a record of period and charge fields through the base class's GetValue and SetValue,
 * keyed by property name, with no fields of its own. Longs, ints and the decimal ChargeAmount are
 * converted on each read and written back as ToString text, while dates, Period and other strings
 * stay raw. A null or empty stored value reads as 0 or null. The second constructor restores the
 * object from serialized data via the base class.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRFeesDaily : ExtensibleObjectBase
    {
        public TbHSPRFeesDaily()
        {
        }

        /// <summary>
        /// This is the .NET serialization constructor, and it delegates all restoring to
        /// Deserialize.
        /// </summary>
        public TbHSPRFeesDaily(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long DailyID
        {
            // DailyID reads as 0 when unset, and text outside the long range throws
            // OverflowException.
            get { if (GetValue("DailyID") != null && GetValue("DailyID") != "") return Convert.ToInt64(GetValue("DailyID")); else return 0; }
            set { SetValue("DailyID", value.ToString()); }
        }

        public int CommID
        {
            // CommID is an int, so values above 2147483647 cannot be read back.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string StartDate
        {
            get { if (GetValue("StartDate") != null && GetValue("StartDate") != "") return GetValue("StartDate"); else return null; }
            set { SetValue("StartDate", value); }
        }

        public string EndDate
        {
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public string Period
        {
            // Period is text, not a number or date, and whatever string is set comes back
            // unchanged unless it is empty.
            get { if (GetValue("Period") != null && GetValue("Period") != "") return GetValue("Period"); else return null; }
            set { SetValue("Period", value); }
        }

        public decimal ChargeAmount
        {
            // Culture affects both directions: under a comma-decimal culture, 3.75 is stored as
            // "3,75", which an en-US read turns into 375.
            get { if (GetValue("ChargeAmount") != null && GetValue("ChargeAmount") != "") return Convert.ToDecimal(GetValue("ChargeAmount")); else return 0; }
            set { SetValue("ChargeAmount", value.ToString()); }
        }

        public int AccountWay
        {
            get { if (GetValue("AccountWay") != null && GetValue("AccountWay") != "") return Convert.ToInt32(GetValue("AccountWay")); else return 0; }
            set { SetValue("AccountWay", value.ToString()); }
        }

        public string ChargeMode
        {
            get { if (GetValue("ChargeMode") != null && GetValue("ChargeMode") != "") return GetValue("ChargeMode"); else return null; }
            set { SetValue("ChargeMode", value); }
        }

        public int DailyType
        {
            // DailyType has no allowed-value check, and an unset DailyType reads as 0, the same as
            // one set to 0.
            get { if (GetValue("DailyType") != null && GetValue("DailyType") != "") return Convert.ToInt32(GetValue("DailyType")); else return 0; }
            set { SetValue("DailyType", value.ToString()); }
        }

        public long CustTypeID
        {
            get { if (GetValue("CustTypeID") != null && GetValue("CustTypeID") != "") return Convert.ToInt64(GetValue("CustTypeID")); else return 0; }
            set { SetValue("CustTypeID", value.ToString()); }
        }

        public long ChargeTypeID
        {
            // Like CustTypeID, ChargeTypeID is a long parsed with Convert.ToInt64, and it throws
            // on non-numeric text.
            get { if (GetValue("ChargeTypeID") != null && GetValue("ChargeTypeID") != "") return Convert.ToInt64(GetValue("ChargeTypeID")); else return 0; }
            set { SetValue("ChargeTypeID", value.ToString()); }
        }
    }
}
