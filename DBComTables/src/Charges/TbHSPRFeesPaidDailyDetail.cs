/*
 * Holds one row of detail as named text entries in the ExtensibleObjectBase store, with each
 * property reading its key through GetValue and writing through SetValue. Integer and decimal
 * properties are parsed from the text on every read and written back with ToString. Strings,
 * including the date fields, pass through as text. A null or empty entry reads as 0 for numbers
 * and null for strings.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRFeesPaidDailyDetail : ExtensibleObjectBase
    {
        /// <summary>
        /// Assigns nothing, so every getter returns its 0 or null fallback until values are set.
        /// </summary>
        public TbHSPRFeesPaidDailyDetail()
        {
        }

        /// <summary>
        /// Restores the serialized entries through the base Deserialize, so they are read back by
        /// the same key names.
        /// </summary>
        public TbHSPRFeesPaidDailyDetail(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Read with Convert.ToInt64. Text that is not a whole number throws FormatException on
        /// every read, not when it was stored.
        /// </summary>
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

        /// <summary>
        /// LogUserCode and UserCode are separate keys. Setting one leaves the other unchanged.
        /// </summary>
        public string LogUserCode
        {
            get { if (GetValue("LogUserCode") != null && GetValue("LogUserCode") != "") return GetValue("LogUserCode"); else return null; }
            set { SetValue("LogUserCode", value); }
        }

        /// <summary>
        /// An int with no range check, so text above 2147483647 throws OverflowException on read.
        /// </summary>
        public int BuildSNum
        {
            get { if (GetValue("BuildSNum") != null && GetValue("BuildSNum") != "") return Convert.ToInt32(GetValue("BuildSNum")); else return 0; }
            set { SetValue("BuildSNum", value.ToString()); }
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

        /// <summary>
        /// Parsed as a single long, so the stored text must be one integer. "5" reads as 5, while a
        /// list such as "5,6" throws FormatException.
        /// </summary>
        public long CostIDs
        {
            get { if (GetValue("CostIDs") != null && GetValue("CostIDs") != "") return Convert.ToInt64(GetValue("CostIDs")); else return 0; }
            set { SetValue("CostIDs", value.ToString()); }
        }

        /// <summary>
        /// Free text with no link to CostIDs here. Nothing checks that the two agree.
        /// </summary>
        public string CostNames
        {
            get { if (GetValue("CostNames") != null && GetValue("CostNames") != "") return GetValue("CostNames"); else return null; }
            set { SetValue("CostNames", value); }
        }

        /// <summary>
        /// FeesDueDate and ChargeDate are raw text. Nothing compares or orders them.
        /// </summary>
        public string FeesDueDate
        {
            get { if (GetValue("FeesDueDate") != null && GetValue("FeesDueDate") != "") return GetValue("FeesDueDate"); else return null; }
            set { SetValue("FeesDueDate", value); }
        }

        public string ChargeDate
        {
            get { if (GetValue("ChargeDate") != null && GetValue("ChargeDate") != "") return GetValue("ChargeDate"); else return null; }
            set { SetValue("ChargeDate", value); }
        }

        /// <summary>
        /// Stored via decimal.ToString in the current culture. Under a dot-separator culture,
        /// 100.5m is written as "100.5" and read back as 100.5.
        /// </summary>
        public decimal ChargeAmount
        {
            get { if (GetValue("ChargeAmount") != null && GetValue("ChargeAmount") != "") return Convert.ToDecimal(GetValue("ChargeAmount")); else return 0; }
            set { SetValue("ChargeAmount", value.ToString()); }
        }

        public decimal LateFeeAmount
        {
            get { if (GetValue("LateFeeAmount") != null && GetValue("LateFeeAmount") != "") return Convert.ToDecimal(GetValue("LateFeeAmount")); else return 0; }
            set { SetValue("LateFeeAmount", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string BillsSign
        {
            get { if (GetValue("BillsSign") != null && GetValue("BillsSign") != "") return GetValue("BillsSign"); else return null; }
            set { SetValue("BillsSign", value); }
        }

        public string ChargeMode
        {
            get { if (GetValue("ChargeMode") != null && GetValue("ChargeMode") != "") return GetValue("ChargeMode"); else return null; }
            set { SetValue("ChargeMode", value); }
        }

        public string FeesMemo
        {
            get { if (GetValue("FeesMemo") != null && GetValue("FeesMemo") != "") return GetValue("FeesMemo"); else return null; }
            set { SetValue("FeesMemo", value); }
        }

        /// <summary>
        /// An empty stored string reads back as null, so "" cannot be kept distinct from a missing
        /// entry.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
