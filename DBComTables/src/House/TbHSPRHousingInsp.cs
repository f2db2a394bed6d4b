/*
 * Maps one housing inspection record onto named string fields of the inherited store as typed
 * properties. CommID parses as an int, and InspID, CustID and RoomID parse as longs; each reads 0
 * when null or empty. The date, the text entries and SQLEx are strings that read null when null or
 * empty. Setters store numbers via ToString() and strings unchanged.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRHousingInsp : ExtensibleObjectBase
    {
        public TbHSPRHousingInsp()
        {
        }

        /// <summary>
        /// Restores the record solely through the inherited Deserialize; nothing else is
        /// initialised here.
        /// </summary>
        public TbHSPRHousingInsp(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // CommID is a 32-bit int, so a stored value above 2147483647 throws OverflowException,
            // while the long InspID, CustID and RoomID accept 64-bit values.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long InspID
        {
            get { if (GetValue("InspID") != null && GetValue("InspID") != "") return Convert.ToInt64(GetValue("InspID")); else return 0; }
            set { SetValue("InspID", value.ToString()); }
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

        public string InspDate
        {
            // InspDate is text: no date parsing happens here, so the value round-trips exactly as
            // set.
            get { if (GetValue("InspDate") != null && GetValue("InspDate") != "") return GetValue("InspDate"); else return null; }
            set { SetValue("InspDate", value); }
        }

        public string InspRepr
        {
            get { if (GetValue("InspRepr") != null && GetValue("InspRepr") != "") return GetValue("InspRepr"); else return null; }
            set { SetValue("InspRepr", value); }
        }

        public string AccoRepr
        {
            get { if (GetValue("AccoRepr") != null && GetValue("AccoRepr") != "") return GetValue("AccoRepr"); else return null; }
            set { SetValue("AccoRepr", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string Rectification
        {
            // Rectification, Processing and RectificationState are independent text fields;
            // setting one does not change or check the others.
            get { if (GetValue("Rectification") != null && GetValue("Rectification") != "") return GetValue("Rectification"); else return null; }
            set { SetValue("Rectification", value); }
        }

        public string Processing
        {
            get { if (GetValue("Processing") != null && GetValue("Processing") != "") return GetValue("Processing"); else return null; }
            set { SetValue("Processing", value); }
        }

        public string RectificationState
        {
            // RectificationState is a free string with no allowed-value check here; "" and null
            // both read back as null.
            get { if (GetValue("RectificationState") != null && GetValue("RectificationState") != "") return GetValue("RectificationState"); else return null; }
            set { SetValue("RectificationState", value); }
        }
    }
}
