/*
 * Holds one record of tax figures as typed properties over the inherited key-value store. The
 * fields include identifiers, sale price, area and rates, nine numbered tax amounts, nine numbered
 * fee IDs, a total and several integer flags. Each getter reads only its own key, returning 0 or
 * null for missing or empty text and otherwise converting it with the current culture; each setter
 * stores the text form. No property computes one value from others, so totals and per-item amounts
 * must be filled and kept consistent by the caller.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRPropertyRightTax : ExtensibleObjectBase
    {
        public TbHSPRPropertyRightTax()
        {
        }

        public TbHSPRPropertyRightTax(SerializationInfo info, StreamingContext context)
        {
            // Values come back only through the inherited Deserialize. No property gets a default
            // here, so unset ones read as 0 or null.
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long TaxID
        {
            get { if (GetValue("TaxID") != null && GetValue("TaxID") != "") return Convert.ToInt64(GetValue("TaxID")); else return 0; }
            set { SetValue("TaxID", value.ToString()); }
        }

        /// <summary>
        /// DelUserCode is independent text, and setting it changes no other field.
        /// </summary>
        public string DelUserCode
        {
            get { if (GetValue("DelUserCode") != null && GetValue("DelUserCode") != "") return GetValue("DelUserCode"); else return null; }
            set { SetValue("DelUserCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// ResideType is stored as a bare int, and nothing here checks it against any list of
        /// types.
        /// </summary>
        public int ResideType
        {
            get { if (GetValue("ResideType") != null && GetValue("ResideType") != "") return Convert.ToInt32(GetValue("ResideType")); else return 0; }
            set { SetValue("ResideType", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string TaxDate
        {
            // TaxDate, SignedDate and CondDate are unparsed strings. Any text round-trips, and
            // comparing them as dates is left to the caller.
            get { if (GetValue("TaxDate") != null && GetValue("TaxDate") != "") return GetValue("TaxDate"); else return null; }
            set { SetValue("TaxDate", value); }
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

        public long HandID
        {
            // HandID and TaxID are long identifiers parsed on each read; text such as "12a" throws
            // FormatException.
            get { if (GetValue("HandID") != null && GetValue("HandID") != "") return Convert.ToInt64(GetValue("HandID")); else return 0; }
            set { SetValue("HandID", value.ToString()); }
        }

        public decimal SellPrice
        {
            // Decimal fields parse with Convert.ToDecimal under the current culture. "350000.00"
            // reads as 350000.00 with a dot separator, and the setter writes back in the same
            // culture, so reading and writing threads must share it for values to round-trip.
            get { if (GetValue("SellPrice") != null && GetValue("SellPrice") != "") return Convert.ToDecimal(GetValue("SellPrice")); else return 0; }
            set { SetValue("SellPrice", value.ToString()); }
        }

        public decimal BuildArea
        {
            get { if (GetValue("BuildArea") != null && GetValue("BuildArea") != "") return Convert.ToDecimal(GetValue("BuildArea")); else return 0; }
            set { SetValue("BuildArea", value.ToString()); }
        }

        public decimal MortgageRate
        {
            // Rates are stored as plain decimals with no scaling or range check. Whether a rate is
            // held as 0.05 or as 5 is not decided here.
            get { if (GetValue("MortgageRate") != null && GetValue("MortgageRate") != "") return Convert.ToDecimal(GetValue("MortgageRate")); else return 0; }
            set { SetValue("MortgageRate", value.ToString()); }
        }

        public decimal VolumeRate
        {
            get { if (GetValue("VolumeRate") != null && GetValue("VolumeRate") != "") return Convert.ToDecimal(GetValue("VolumeRate")); else return 0; }
            set { SetValue("VolumeRate", value.ToString()); }
        }

        public decimal TotalAmount
        {
            // TotalAmount is its own stored value and is not derived from SellPrice or LoanAmount,
            // so changing those leaves it as it was.
            get { if (GetValue("TotalAmount") != null && GetValue("TotalAmount") != "") return Convert.ToDecimal(GetValue("TotalAmount")); else return 0; }
            set { SetValue("TotalAmount", value.ToString()); }
        }

        public decimal LoanAmount
        {
            get { if (GetValue("LoanAmount") != null && GetValue("LoanAmount") != "") return Convert.ToDecimal(GetValue("LoanAmount")); else return 0; }
            set { SetValue("LoanAmount", value.ToString()); }
        }

        public int CustNum
        {
            // CustNum is an int: empty text gives 0, and text above 2147483647 throws
            // OverflowException.
            get { if (GetValue("CustNum") != null && GetValue("CustNum") != "") return Convert.ToInt32(GetValue("CustNum")); else return 0; }
            set { SetValue("CustNum", value.ToString()); }
        }

        public string SignedDate
        {
            get { if (GetValue("SignedDate") != null && GetValue("SignedDate") != "") return GetValue("SignedDate"); else return null; }
            set { SetValue("SignedDate", value); }
        }

        public string CondDate
        {
            get { if (GetValue("CondDate") != null && GetValue("CondDate") != "") return GetValue("CondDate"); else return null; }
            set { SetValue("CondDate", value); }
        }

        public int IsFirst
        {
            // IsFirst and IsUnit are integers read as stored, 0 when unset, and nothing limits
            // them to 0 or 1.
            get { if (GetValue("IsFirst") != null && GetValue("IsFirst") != "") return Convert.ToInt32(GetValue("IsFirst")); else return 0; }
            set { SetValue("IsFirst", value.ToString()); }
        }

        public int IsUnit
        {
            get { if (GetValue("IsUnit") != null && GetValue("IsUnit") != "") return Convert.ToInt32(GetValue("IsUnit")); else return 0; }
            set { SetValue("IsUnit", value.ToString()); }
        }

        public decimal TaxAmount1
        {
            // The nine TaxAmount fields are separate keys, "TaxAmount1" to "TaxAmount9". Nothing
            // indexes them by number, so a tenth would need its own property.
            get { if (GetValue("TaxAmount1") != null && GetValue("TaxAmount1") != "") return Convert.ToDecimal(GetValue("TaxAmount1")); else return 0; }
            set { SetValue("TaxAmount1", value.ToString()); }
        }

        public decimal TaxAmount2
        {
            get { if (GetValue("TaxAmount2") != null && GetValue("TaxAmount2") != "") return Convert.ToDecimal(GetValue("TaxAmount2")); else return 0; }
            set { SetValue("TaxAmount2", value.ToString()); }
        }

        public decimal TaxAmount3
        {
            get { if (GetValue("TaxAmount3") != null && GetValue("TaxAmount3") != "") return Convert.ToDecimal(GetValue("TaxAmount3")); else return 0; }
            set { SetValue("TaxAmount3", value.ToString()); }
        }

        public decimal TaxAmount4
        {
            get { if (GetValue("TaxAmount4") != null && GetValue("TaxAmount4") != "") return Convert.ToDecimal(GetValue("TaxAmount4")); else return 0; }
            set { SetValue("TaxAmount4", value.ToString()); }
        }

        public decimal TaxAmount5
        {
            get { if (GetValue("TaxAmount5") != null && GetValue("TaxAmount5") != "") return Convert.ToDecimal(GetValue("TaxAmount5")); else return 0; }
            set { SetValue("TaxAmount5", value.ToString()); }
        }

        public decimal TaxAmount6
        {
            get { if (GetValue("TaxAmount6") != null && GetValue("TaxAmount6") != "") return Convert.ToDecimal(GetValue("TaxAmount6")); else return 0; }
            set { SetValue("TaxAmount6", value.ToString()); }
        }

        public decimal TaxAmount7
        {
            get { if (GetValue("TaxAmount7") != null && GetValue("TaxAmount7") != "") return Convert.ToDecimal(GetValue("TaxAmount7")); else return 0; }
            set { SetValue("TaxAmount7", value.ToString()); }
        }

        public decimal TaxAmount8
        {
            get { if (GetValue("TaxAmount8") != null && GetValue("TaxAmount8") != "") return Convert.ToDecimal(GetValue("TaxAmount8")); else return 0; }
            set { SetValue("TaxAmount8", value.ToString()); }
        }

        public decimal TaxAmount9
        {
            get { if (GetValue("TaxAmount9") != null && GetValue("TaxAmount9") != "") return Convert.ToDecimal(GetValue("TaxAmount9")); else return 0; }
            set { SetValue("TaxAmount9", value.ToString()); }
        }

        public decimal TotalTaxAmount
        {
            // TotalTaxAmount is read from its own key, not summed. If only TaxAmount1 = 10 and
            // TaxAmount2 = 5 are set, it still reads 0 until the caller sets 15 here.
            get { if (GetValue("TotalTaxAmount") != null && GetValue("TotalTaxAmount") != "") return Convert.ToDecimal(GetValue("TotalTaxAmount")); else return 0; }
            set { SetValue("TotalTaxAmount", value.ToString()); }
        }

        public long FeesID1
        {
            // FeesID1 to FeesID9 are nine independent long keys that each read 0 when unset.
            // Nothing here links a fee ID to the tax amount with the same number.
            get { if (GetValue("FeesID1") != null && GetValue("FeesID1") != "") return Convert.ToInt64(GetValue("FeesID1")); else return 0; }
            set { SetValue("FeesID1", value.ToString()); }
        }

        public long FeesID2
        {
            get { if (GetValue("FeesID2") != null && GetValue("FeesID2") != "") return Convert.ToInt64(GetValue("FeesID2")); else return 0; }
            set { SetValue("FeesID2", value.ToString()); }
        }

        public long FeesID3
        {
            get { if (GetValue("FeesID3") != null && GetValue("FeesID3") != "") return Convert.ToInt64(GetValue("FeesID3")); else return 0; }
            set { SetValue("FeesID3", value.ToString()); }
        }

        public long FeesID4
        {
            get { if (GetValue("FeesID4") != null && GetValue("FeesID4") != "") return Convert.ToInt64(GetValue("FeesID4")); else return 0; }
            set { SetValue("FeesID4", value.ToString()); }
        }

        public long FeesID5
        {
            get { if (GetValue("FeesID5") != null && GetValue("FeesID5") != "") return Convert.ToInt64(GetValue("FeesID5")); else return 0; }
            set { SetValue("FeesID5", value.ToString()); }
        }

        public long FeesID6
        {
            get { if (GetValue("FeesID6") != null && GetValue("FeesID6") != "") return Convert.ToInt64(GetValue("FeesID6")); else return 0; }
            set { SetValue("FeesID6", value.ToString()); }
        }

        public long FeesID7
        {
            get { if (GetValue("FeesID7") != null && GetValue("FeesID7") != "") return Convert.ToInt64(GetValue("FeesID7")); else return 0; }
            set { SetValue("FeesID7", value.ToString()); }
        }

        public long FeesID8
        {
            get { if (GetValue("FeesID8") != null && GetValue("FeesID8") != "") return Convert.ToInt64(GetValue("FeesID8")); else return 0; }
            set { SetValue("FeesID8", value.ToString()); }
        }

        public long FeesID9
        {
            get { if (GetValue("FeesID9") != null && GetValue("FeesID9") != "") return Convert.ToInt64(GetValue("FeesID9")); else return 0; }
            // As with the other fee IDs, a stored "0" and an empty entry both read as 0.
            set { SetValue("FeesID9", value.ToString()); }
        }

        public int CalcType
        {
            // CalcType is an int read as stored, 0 when unset, and this class does not use it to
            // choose how any amount is calculated.
            get { if (GetValue("CalcType") != null && GetValue("CalcType") != "") return Convert.ToInt32(GetValue("CalcType")); else return 0; }
            set { SetValue("CalcType", value.ToString()); }
        }
    }
}
