/*
 * Holds one record as text values keyed by column name in the inherited store, and exposes each
 * column as a typed property. Every getter reads its key through GetValue and treats a missing or
 * empty value as absent, giving 0 for numbers and null for text. Any other value is converted with
 * Convert. Every setter writes back through SetValue, turning numbers into text with ToString.
 * Date columns are kept and returned as raw strings without parsing, and the object is either
 * created empty or rebuilt from serialized data through the inherited Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    /// <summary>
    /// Marked serializable so instances can pass through .NET serialization; the class declares no
    /// fields of its own, so all column state lives in the base store.
    /// </summary>
    [Serializable]
    public class TbClubConsumeListReserve : ExtensibleObjectBase
    {
        public TbClubConsumeListReserve()
        {
        }

        /// <summary>
        /// This is the constructor signature .NET serialization calls to rebuild an object; it
        /// refills the inherited store through Deserialize rather than through the properties, so
        /// no getter conversion runs here.
        /// </summary>
        public TbClubConsumeListReserve(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int ReserveID
        {
            // GetValue is called up to three times: for the null check, for the empty check and
            // for the conversion. Stored text "42" yields 42; text that isn't a whole number makes
            // Convert.ToInt32 throw FormatException, and values above 2147483647 throw
            // OverflowException rather than wrapping.
            get { if (GetValue("ReserveID") != null && GetValue("ReserveID") != "") return Convert.ToInt32(GetValue("ReserveID")); else return 0; }
            // Storing 0 writes "0", which reads back as 0 just like a missing key, so callers
            // can't tell a zero ID from an unset one through this property.
            set { SetValue("ReserveID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public int ConsumeType
        {
            get { if (GetValue("ConsumeType") != null && GetValue("ConsumeType") != "") return Convert.ToInt32(GetValue("ConsumeType")); else return 0; }
            set { SetValue("ConsumeType", value.ToString()); }
        }

        public string ConsumeSign
        {
            // Empty text is folded to null, so setting "" and then reading gives null, not "".
            get { if (GetValue("ConsumeSign") != null && GetValue("ConsumeSign") != "") return GetValue("ConsumeSign"); else return null; }
            set { SetValue("ConsumeSign", value); }
        }

        public long MemberID
        {
            // Parsed as 64-bit, so text like "9999999999", which would overflow an int property
            // such as CommID, reads back here without error.
            get { if (GetValue("MemberID") != null && GetValue("MemberID") != "") return Convert.ToInt64(GetValue("MemberID")); else return 0; }
            set { SetValue("MemberID", value.ToString()); }
        }

        public long CardID
        {
            get { if (GetValue("CardID") != null && GetValue("CardID") != "") return Convert.ToInt64(GetValue("CardID")); else return 0; }
            set { SetValue("CardID", value.ToString()); }
        }

        public int IsReserve
        {
            get { if (GetValue("IsReserve") != null && GetValue("IsReserve") != "") return Convert.ToInt32(GetValue("IsReserve")); else return 0; }
            set { SetValue("IsReserve", value.ToString()); }
        }

        public string ConsumerName
        {
            get { if (GetValue("ConsumerName") != null && GetValue("ConsumerName") != "") return GetValue("ConsumerName"); else return null; }
            set { SetValue("ConsumerName", value); }
        }

        public string Telephone
        {
            get { if (GetValue("Telephone") != null && GetValue("Telephone") != "") return GetValue("Telephone"); else return null; }
            set { SetValue("Telephone", value); }
        }

        public string ReserveDate
        {
            // Returned exactly as stored, with no date parsing or format check; any text a caller
            // sets comes back unchanged, valid date or not.
            get { if (GetValue("ReserveDate") != null && GetValue("ReserveDate") != "") return GetValue("ReserveDate"); else return null; }
            set { SetValue("ReserveDate", value); }
        }

        public string KeepDate
        {
            get { if (GetValue("KeepDate") != null && GetValue("KeepDate") != "") return GetValue("KeepDate"); else return null; }
            set { SetValue("KeepDate", value); }
        }

        public string OpenDate
        {
            get { if (GetValue("OpenDate") != null && GetValue("OpenDate") != "") return GetValue("OpenDate"); else return null; }
            set { SetValue("OpenDate", value); }
        }

        public string LeaveDate
        {
            get { if (GetValue("LeaveDate") != null && GetValue("LeaveDate") != "") return GetValue("LeaveDate"); else return null; }
            set { SetValue("LeaveDate", value); }
        }

        public string RegDate
        {
            get { if (GetValue("RegDate") != null && GetValue("RegDate") != "") return GetValue("RegDate"); else return null; }
            set { SetValue("RegDate", value); }
        }

        public decimal PreStoredAmount
        {
            // Convert.ToDecimal and the setter's ToString both follow the current culture, so
            // values round-trip only while reads and writes run under the same culture; under a
            // culture with a comma separator, 12.50m is stored as "12,50".
            get { if (GetValue("PreStoredAmount") != null && GetValue("PreStoredAmount") != "") return Convert.ToDecimal(GetValue("PreStoredAmount")); else return 0; }
            set { SetValue("PreStoredAmount", value.ToString()); }
        }

        public decimal ConsAmount
        {
            get { if (GetValue("ConsAmount") != null && GetValue("ConsAmount") != "") return Convert.ToDecimal(GetValue("ConsAmount")); else return 0; }
            set { SetValue("ConsAmount", value.ToString()); }
        }

        public decimal DiscountAmount
        {
            get { if (GetValue("DiscountAmount") != null && GetValue("DiscountAmount") != "") return Convert.ToDecimal(GetValue("DiscountAmount")); else return 0; }
            set { SetValue("DiscountAmount", value.ToString()); }
        }

        public decimal RefundAmount
        {
            get { if (GetValue("RefundAmount") != null && GetValue("RefundAmount") != "") return Convert.ToDecimal(GetValue("RefundAmount")); else return 0; }
            set { SetValue("RefundAmount", value.ToString()); }
        }

        public string ConsumeMemo
        {
            get { if (GetValue("ConsumeMemo") != null && GetValue("ConsumeMemo") != "") return GetValue("ConsumeMemo"); else return null; }
            set { SetValue("ConsumeMemo", value); }
        }

        public int IsAutoCancel
        {
            // Kept as a whole number; any stored integer text comes back as is, so values other
            // than 0 and 1 aren't rejected.
            get { if (GetValue("IsAutoCancel") != null && GetValue("IsAutoCancel") != "") return Convert.ToInt32(GetValue("IsAutoCancel")); else return 0; }
            set { SetValue("IsAutoCancel", value.ToString()); }
        }

        public long MerchID
        {
            get { if (GetValue("MerchID") != null && GetValue("MerchID") != "") return Convert.ToInt64(GetValue("MerchID")); else return 0; }
            set { SetValue("MerchID", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string DelDate
        {
            get { if (GetValue("DelDate") != null && GetValue("DelDate") != "") return GetValue("DelDate"); else return null; }
            set { SetValue("DelDate", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            // Handled like any other text column: empty text reads as null and anything else is
            // returned unchanged.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
