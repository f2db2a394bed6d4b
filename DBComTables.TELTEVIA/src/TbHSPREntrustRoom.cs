/*
 * Exposes one record as typed properties laid over the string storage of ExtensibleObjectBase.
 * Getters fetch the text under a fixed key, which is the property's name, and either convert it to
 * int, long or decimal or return it as is. Setters write it back as text. Numbers fall back to 0
 * and strings to null when the text is missing or empty. The dates, prices, rates and memo are
 * kept as plain strings, so no format is checked on the way in or out. Each read looks the key up
 * again, and nothing is cached in the class.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPREntrustRoom : ExtensibleObjectBase
    {
        public TbHSPREntrustRoom()
        {
        }

        /// <summary>
        /// Signature used by .NET runtime serialization for types that rebuild themselves; it
        /// passes the serialized data to the inherited Deserialize so the key-value store is
        /// refilled before any property is read.
        /// </summary>
        public TbHSPREntrustRoom(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // CommID is parsed as a 32-bit int, unlike the long IDs below, so stored text above
            // 2147483647, for example "3000000000", throws OverflowException here even though
            // EntrustID would accept it.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long EntrustID
        {
            // Convert.ToInt64 accepts surrounding spaces, so " 42 " reads as 42. Text made only of
            // spaces passes the null and empty test and then throws FormatException.
            get { if (GetValue("EntrustID") != null && GetValue("EntrustID") != "") return Convert.ToInt64(GetValue("EntrustID")); else return 0; }
            set { SetValue("EntrustID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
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

        public decimal LeaseArea
        {
            // The decimal round-trip goes through the current culture in both directions: 85.5m is
            // stored as "85.5" under a point-decimal culture, but as "85,5" under a comma-decimal
            // one, and reading that text under an en-US culture gives 855 because the comma is
            // taken as a group separator.
            get { if (GetValue("LeaseArea") != null && GetValue("LeaseArea") != "") return Convert.ToDecimal(GetValue("LeaseArea")); else return 0; }
            set { SetValue("LeaseArea", value.ToString()); }
        }

        public string EntStartDate
        {
            // The dates are stored and returned exactly as given. Setting "" makes the getter
            // return null, while a string of spaces is returned unchanged.
            get { if (GetValue("EntStartDate") != null && GetValue("EntStartDate") != "") return GetValue("EntStartDate"); else return null; }
            set { SetValue("EntStartDate", value); }
        }

        public string EntEndDate
        {
            get { if (GetValue("EntEndDate") != null && GetValue("EntEndDate") != "") return GetValue("EntEndDate"); else return null; }
            set { SetValue("EntEndDate", value); }
        }

        public string SignDate
        {
            get { if (GetValue("SignDate") != null && GetValue("SignDate") != "") return GetValue("SignDate"); else return null; }
            set { SetValue("SignDate", value); }
        }

        public string CommisionStan
        {
            get { if (GetValue("CommisionStan") != null && GetValue("CommisionStan") != "") return GetValue("CommisionStan"); else return null; }
            set { SetValue("CommisionStan", value); }
        }

        public decimal CommisionAmount
        {
            // A decimal keeps its scale through ToString, so 120.50m is stored as "120.50" and
            // reads back as 120.50m. Exponent text such as "1e3" is rejected by Convert.ToDecimal
            // with FormatException.
            get { if (GetValue("CommisionAmount") != null && GetValue("CommisionAmount") != "") return Convert.ToDecimal(GetValue("CommisionAmount")); else return 0; }
            set { SetValue("CommisionAmount", value.ToString()); }
        }

        public string EntYearHold
        {
            get { if (GetValue("EntYearHold") != null && GetValue("EntYearHold") != "") return GetValue("EntYearHold"); else return null; }
            set { SetValue("EntYearHold", value); }
        }

        public string EntPrice
        {
            // EntPrice and EntIncreRate are strings here even though CommisionAmount and LeaseArea
            // are decimals, so no numeric conversion or validation happens for them.
            get { if (GetValue("EntPrice") != null && GetValue("EntPrice") != "") return GetValue("EntPrice"); else return null; }
            set { SetValue("EntPrice", value); }
        }

        public string EntIncreRate
        {
            get { if (GetValue("EntIncreRate") != null && GetValue("EntIncreRate") != "") return GetValue("EntIncreRate"); else return null; }
            set { SetValue("EntIncreRate", value); }
        }

        public string EntLeaseItem
        {
            get { if (GetValue("EntLeaseItem") != null && GetValue("EntLeaseItem") != "") return GetValue("EntLeaseItem"); else return null; }
            set { SetValue("EntLeaseItem", value); }
        }

        public string RoomImpawn
        {
            get { if (GetValue("RoomImpawn") != null && GetValue("RoomImpawn") != "") return GetValue("RoomImpawn"); else return null; }
            set { SetValue("RoomImpawn", value); }
        }

        public string EntMemo
        {
            get { if (GetValue("EntMemo") != null && GetValue("EntMemo") != "") return GetValue("EntMemo"); else return null; }
            set { SetValue("EntMemo", value); }
        }

        public int IsDelete
        {
            // IsDelete is an int flag whose only default is the 0 returned for missing text. Any
            // int, including -1, is stored and read back unchanged.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public int EntIncrePeriod
        {
            // EntIncrePeriod is read with Convert.ToInt32, so "12.0" or "12.5" throws
            // FormatException rather than being rounded.
            get { if (GetValue("EntIncrePeriod") != null && GetValue("EntIncrePeriod") != "") return Convert.ToInt32(GetValue("EntIncrePeriod")); else return 0; }
            set { SetValue("EntIncrePeriod", value.ToString()); }
        }
    }
}
