/*
 * Stores one charges record as a property bag with no fields of its own. Each typed property reads
 * and writes text through the base class's GetValue and SetValue, under a key equal to the
 * property's own name. Numeric properties convert with Convert on read and ToString on write,
 * while string properties pass text through unchanged. On read, a null or empty stored value
 * counts as unset, so numbers come back as 0 and text as null. Instances start empty and are
 * filled by setters, or are rebuilt from serialized data by the second constructor.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRCustDaily : ExtensibleObjectBase
    {
        public TbHSPRCustDaily()
        {
        }

        /// <summary>
        /// This is the constructor shape .NET serialization calls to rebuild an object that handles
        /// its own data. It does no restoring itself and hands the work straight to the base
        /// class's Deserialize.
        /// </summary>
        public TbHSPRCustDaily(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long DailyID
        {
            // Each read calls GetValue up to three times. Null and empty text both give 0, so an
            // unset DailyID and one set to 0 read back the same. Text that is not a whole number
            // makes Convert.ToInt64 throw FormatException, and a value past the long range throws
            // OverflowException.
            get { if (GetValue("DailyID") != null && GetValue("DailyID") != "") return Convert.ToInt64(GetValue("DailyID")); else return 0; }
            // The number is stored as text, so 42 becomes "42", and the getter parses that back.
            set { SetValue("DailyID", value.ToString()); }
        }

        public int CommID
        {
            // CommID is an int, unlike the long IDs in this class. Stored text above 2147483647
            // makes Convert.ToInt32 throw OverflowException rather than return 0.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string SQLEx
        {
            // Stored "" reads back as null, so callers cannot tell an empty string from a value
            // that was never set.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            // The value is passed on unchanged, including null; what happens to null is up to
            // SetValue.
            set { SetValue("SQLEx", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string SearchUserCode
        {
            get { if (GetValue("SearchUserCode") != null && GetValue("SearchUserCode") != "") return GetValue("SearchUserCode"); else return null; }
            set { SetValue("SearchUserCode", value); }
        }

        public string StartDate
        {
            // StartDate and EndDate are plain text. Nothing here parses, validates or orders them,
            // so any format a caller writes comes back as is.
            get { if (GetValue("StartDate") != null && GetValue("StartDate") != "") return GetValue("StartDate"); else return null; }
            set { SetValue("StartDate", value); }
        }

        public string EndDate
        {
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        public int DailyType
        {
            get { if (GetValue("DailyType") != null && GetValue("DailyType") != "") return Convert.ToInt32(GetValue("DailyType")); else return 0; }
            set { SetValue("DailyType", value.ToString()); }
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

        public long ReceID
        {
            get { if (GetValue("ReceID") != null && GetValue("ReceID") != "") return Convert.ToInt64(GetValue("ReceID")); else return 0; }
            set { SetValue("ReceID", value.ToString()); }
        }

        public decimal ChargeAmount
        {
            // Convert.ToDecimal reads with the current culture and decimal.ToString writes with it
            // too. A value therefore round-trips only under one culture: "12,50", written where
            // the comma is the decimal mark, reads as 1250 under en-US.
            get { if (GetValue("ChargeAmount") != null && GetValue("ChargeAmount") != "") return Convert.ToDecimal(GetValue("ChargeAmount")); else return 0; }
            set { SetValue("ChargeAmount", value.ToString()); }
        }

        public int AccountWay
        {
            // Any int is accepted, because this class does not limit AccountWay to particular
            // codes.
            get { if (GetValue("AccountWay") != null && GetValue("AccountWay") != "") return Convert.ToInt32(GetValue("AccountWay")); else return 0; }
            set { SetValue("AccountWay", value.ToString()); }
        }

        public string ChargeMode
        {
            // ChargeMode is text, not a number, so no conversion or range check applies to it.
            get { if (GetValue("ChargeMode") != null && GetValue("ChargeMode") != "") return GetValue("ChargeMode"); else return null; }
            set { SetValue("ChargeMode", value); }
        }

        public long CustTypeID
        {
            get { if (GetValue("CustTypeID") != null && GetValue("CustTypeID") != "") return Convert.ToInt64(GetValue("CustTypeID")); else return 0; }
            set { SetValue("CustTypeID", value.ToString()); }
        }

        public long ChargeTypeID
        {
            // ChargeTypeID and CustTypeID are longs that read as 0 when unset; non-numeric text
            // throws instead.
            get { if (GetValue("ChargeTypeID") != null && GetValue("ChargeTypeID") != "") return Convert.ToInt64(GetValue("ChargeTypeID")); else return 0; }
            set { SetValue("ChargeTypeID", value.ToString()); }
        }
    }
}
