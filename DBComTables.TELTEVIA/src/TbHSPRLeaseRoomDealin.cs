/*
 * Maps a group of identifiers, text fields and one amount onto the inherited key/value store.
 * Getters read through GetValue and return 0 or null for a missing or empty value. Setters turn
 * numbers into strings before SetValue. Numeric parsing uses Convert under the current culture, so
 * malformed text throws rather than defaulting.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRLeaseRoomDealin : ExtensibleObjectBase
    {
        public TbHSPRLeaseRoomDealin()
        {
        }

        /// <summary>
        /// Rebuilds the keyed values from a SerializationInfo via the inherited Deserialize.
        /// </summary>
        public TbHSPRLeaseRoomDealin(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // Parsed as a 32-bit int. Stored text outside the int range throws OverflowException,
            // and non-numeric text throws FormatException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long DealID
        {
            get { if (GetValue("DealID") != null && GetValue("DealID") != "") return Convert.ToInt64(GetValue("DealID")); else return 0; }
            set { SetValue("DealID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long LiveID
        {
            get { if (GetValue("LiveID") != null && GetValue("LiveID") != "") return Convert.ToInt64(GetValue("LiveID")); else return 0; }
            // Writing a negative ID is accepted and stored as text with a leading minus sign; the
            // class applies no range check.
            set { SetValue("LiveID", value.ToString()); }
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

        public string DealData
        {
            // Returned exactly as stored, apart from empty text becoming null; no date or format
            // parsing happens here.
            get { if (GetValue("DealData") != null && GetValue("DealData") != "") return GetValue("DealData"); else return null; }
            set { SetValue("DealData", value); }
        }

        public string DealContent
        {
            get { if (GetValue("DealContent") != null && GetValue("DealContent") != "") return GetValue("DealContent"); else return null; }
            set { SetValue("DealContent", value); }
        }

        public string DealMemo
        {
            get { if (GetValue("DealMemo") != null && GetValue("DealMemo") != "") return GetValue("DealMemo"); else return null; }
            set { SetValue("DealMemo", value); }
        }

        public decimal DealAmount
        {
            // Example: stored "0.0" is not empty, so it goes through Convert.ToDecimal and reads
            // as 0.0. Absent or "" skips parsing and returns 0.
            get { if (GetValue("DealAmount") != null && GetValue("DealAmount") != "") return Convert.ToDecimal(GetValue("DealAmount")); else return 0; }
            set { SetValue("DealAmount", value.ToString()); }
        }

        public long FeesID
        {
            get { if (GetValue("FeesID") != null && GetValue("FeesID") != "") return Convert.ToInt64(GetValue("FeesID")); else return 0; }
            set { SetValue("FeesID", value.ToString()); }
        }
    }
}
