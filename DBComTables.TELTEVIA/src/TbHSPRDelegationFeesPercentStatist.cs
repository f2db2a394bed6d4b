/*
 * Holds one row of fee statistics for a CommID, region and fee date range, stored as named strings
 * in the inherited ExtensibleObjectBase storage. Amount, house and rate properties are decimals
 * parsed from the stored text on each read, with missing or empty text reading as 0. Each figure
 * is stored independently: DebtsAmount is not computed from DueAmount, WaivAmount and PaidAmount,
 * and the rates are not derived from the house values, so the caller must keep them consistent.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRDelegationFeesPercentStatist : ExtensibleObjectBase
    {
        public TbHSPRDelegationFeesPercentStatist()
        {
        }

        /// <summary>
        /// Passes the serialization arguments to the inherited Deserialize to restore the record.
        /// </summary>
        public TbHSPRDelegationFeesPercentStatist(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long StatID
        {
            // An unset StatID reads as 0. Stored text that is not an integer throws
            // FormatException from Convert.ToInt64 when read.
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
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public string RegionSNum
        {
            // RegionSNum is kept as text, so leading zeros such as "007" survive; a numeric
            // property would turn them into "7".
            get { if (GetValue("RegionSNum") != null && GetValue("RegionSNum") != "") return GetValue("RegionSNum"); else return null; }
            set { SetValue("RegionSNum", value); }
        }

        public string RegionSName
        {
            get { if (GetValue("RegionSName") != null && GetValue("RegionSName") != "") return GetValue("RegionSName"); else return null; }
            set { SetValue("RegionSName", value); }
        }

        public string FeesStartDate
        {
            // The fee date range is two independent strings. Nothing checks that FeesStartDate
            // comes before FeesEndDate, or that either is a date.
            get { if (GetValue("FeesStartDate") != null && GetValue("FeesStartDate") != "") return GetValue("FeesStartDate"); else return null; }
            set { SetValue("FeesStartDate", value); }
        }

        public string FeesEndDate
        {
            get { if (GetValue("FeesEndDate") != null && GetValue("FeesEndDate") != "") return GetValue("FeesEndDate"); else return null; }
            set { SetValue("FeesEndDate", value); }
        }

        public decimal DueAmount
        {
            // Decimal amounts keep their scale through the string round trip, e.g. 100.00m is
            // stored as "100.00" and read back as 100.00m.
            get { if (GetValue("DueAmount") != null && GetValue("DueAmount") != "") return Convert.ToDecimal(GetValue("DueAmount")); else return 0; }
            set { SetValue("DueAmount", value.ToString()); }
        }

        public decimal WaivAmount
        {
            get { if (GetValue("WaivAmount") != null && GetValue("WaivAmount") != "") return Convert.ToDecimal(GetValue("WaivAmount")); else return 0; }
            set { SetValue("WaivAmount", value.ToString()); }
        }

        public decimal PaidAmount
        {
            get { if (GetValue("PaidAmount") != null && GetValue("PaidAmount") != "") return Convert.ToDecimal(GetValue("PaidAmount")); else return 0; }
            set { SetValue("PaidAmount", value.ToString()); }
        }

        public decimal DebtsAmount
        {
            get { if (GetValue("DebtsAmount") != null && GetValue("DebtsAmount") != "") return Convert.ToDecimal(GetValue("DebtsAmount")); else return 0; }
            set { SetValue("DebtsAmount", value.ToString()); }
        }

        public decimal PrecAmount
        {
            get { if (GetValue("PrecAmount") != null && GetValue("PrecAmount") != "") return Convert.ToDecimal(GetValue("PrecAmount")); else return 0; }
            set { SetValue("PrecAmount", value.ToString()); }
        }

        /// <summary>
        /// HouseNum and HousePaid are decimals, so fractional values such as 2.5 are accepted and
        /// returned.
        /// </summary>
        public decimal HouseNum
        {
            get { if (GetValue("HouseNum") != null && GetValue("HouseNum") != "") return Convert.ToDecimal(GetValue("HouseNum")); else return 0; }
            set { SetValue("HouseNum", value.ToString()); }
        }

        public decimal HousePaid
        {
            get { if (GetValue("HousePaid") != null && GetValue("HousePaid") != "") return Convert.ToDecimal(GetValue("HousePaid")); else return 0; }
            set { SetValue("HousePaid", value.ToString()); }
        }

        /// <summary>
        /// HouseRate and FeesRate keep whatever scale is set, such as 0.5 or 50, because the class
        /// neither computes nor bounds them.
        /// </summary>
        public decimal HouseRate
        {
            get { if (GetValue("HouseRate") != null && GetValue("HouseRate") != "") return Convert.ToDecimal(GetValue("HouseRate")); else return 0; }
            set { SetValue("HouseRate", value.ToString()); }
        }

        public decimal FeesRate
        {
            get { if (GetValue("FeesRate") != null && GetValue("FeesRate") != "") return Convert.ToDecimal(GetValue("FeesRate")); else return 0; }
            set { SetValue("FeesRate", value.ToString()); }
        }

        public string SQLEx
        {
            // SQLEx is stored and returned like the other text properties, with empty reading back
            // as null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
