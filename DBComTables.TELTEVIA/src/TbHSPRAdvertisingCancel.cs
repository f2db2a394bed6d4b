/*
 * Holds one advertising cancellation: which advertisement, room, region and customer it concerns,
 * why and when it was cancelled, and how and when it was handled. Every value lives as a named
 * string in the ExtensibleObjectBase store. ID properties are parsed to long on read, with an
 * absent or empty value read as 0. Text and date properties return null when empty. The
 * SerializationInfo constructor restores all entries through Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRAdvertisingCancel : ExtensibleObjectBase
    {
        public TbHSPRAdvertisingCancel()
        {
        }

        public TbHSPRAdvertisingCancel(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // IID, HandID, CustID, RoomID, RegionalID and AdvertisingID all follow this pattern: 0
            // when unset, and an exception when the text is not a valid Int64.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long HandID
        {
            get { if (GetValue("HandID") != null && GetValue("HandID") != "") return Convert.ToInt64(GetValue("HandID")); else return 0; }
            set { SetValue("HandID", value.ToString()); }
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

        public long RegionalID
        {
            get { if (GetValue("RegionalID") != null && GetValue("RegionalID") != "") return Convert.ToInt64(GetValue("RegionalID")); else return 0; }
            set { SetValue("RegionalID", value.ToString()); }
        }

        public long AdvertisingID
        {
            get { if (GetValue("AdvertisingID") != null && GetValue("AdvertisingID") != "") return Convert.ToInt64(GetValue("AdvertisingID")); else return 0; }
            set { SetValue("AdvertisingID", value.ToString()); }
        }

        public string CancelCause
        {
            get { if (GetValue("CancelCause") != null && GetValue("CancelCause") != "") return GetValue("CancelCause"); else return null; }
            set { SetValue("CancelCause", value); }
        }

        public string CancelDate
        {
            // CancelDate is returned exactly as stored, with no date parsing or format check.
            get { if (GetValue("CancelDate") != null && GetValue("CancelDate") != "") return GetValue("CancelDate"); else return null; }
            set { SetValue("CancelDate", value); }
        }

        public string Handling
        {
            // Handling and HandDate are independent strings, so one can be set without the other.
            get { if (GetValue("Handling") != null && GetValue("Handling") != "") return GetValue("Handling"); else return null; }
            set { SetValue("Handling", value); }
        }

        public string HandDate
        {
            get { if (GetValue("HandDate") != null && GetValue("HandDate") != "") return GetValue("HandDate"); else return null; }
            set { SetValue("HandDate", value); }
        }

        public string SQLEx
        {
            // SQLEx here is a filter string held next to the record fields; this class never reads
            // it.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
