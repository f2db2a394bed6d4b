/*
 * Holds one record as text values in the ExtensibleObjectBase store and exposes every key through
 * a typed property. CommID and the Is* flags parse as Int32, and HandID, ParkID, CustID and RoomID
 * parse as Int64. All other keys, dates included, are strings. Getters give 0 or null when the
 * stored text is null or empty, and setters write text through SetValue, converting numbers via
 * ToString. The properties share only the store: none reads another, and nothing checks that start
 * dates precede end dates or that flags stay in a range.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRParkingHand : ExtensibleObjectBase
    {
        public TbHSPRParkingHand()
        {
        }

        public TbHSPRParkingHand(SerializationInfo info, StreamingContext context)
        {
            // Sends the received serialization data to the base Deserialize to restore the values.
            Deserialize(info, context);
        }

        public int CommID
        {
            // Example: stored "7" reads as 7, and null or "" reads as 0. Text above 2147483647
            // makes Convert.ToInt32 throw OverflowException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long HandID
        {
            // HandID is read through up to three GetValue calls: two checks and one conversion.
            // Whitespace-only text passes the checks and then fails in Convert.ToInt64. A stored
            // "007" reads as 7 and is written back as "7", so leading zeros are lost.
            get { if (GetValue("HandID") != null && GetValue("HandID") != "") return Convert.ToInt64(GetValue("HandID")); else return 0; }
            set { SetValue("HandID", value.ToString()); }
        }

        public long ParkID
        {
            get { if (GetValue("ParkID") != null && GetValue("ParkID") != "") return Convert.ToInt64(GetValue("ParkID")); else return 0; }
            set { SetValue("ParkID", value.ToString()); }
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

        public string ApplyDate
        {
            get { if (GetValue("ApplyDate") != null && GetValue("ApplyDate") != "") return GetValue("ApplyDate"); else return null; }
            set { SetValue("ApplyDate", value); }
        }

        public string InfoSource
        {
            get { if (GetValue("InfoSource") != null && GetValue("InfoSource") != "") return GetValue("InfoSource"); else return null; }
            set { SetValue("InfoSource", value); }
        }

        public string UseProperty
        {
            get { if (GetValue("UseProperty") != null && GetValue("UseProperty") != "") return GetValue("UseProperty"); else return null; }
            set { SetValue("UseProperty", value); }
        }

        public string ProtocolStartDate
        {
            // ProtocolStartDate, ProtocolEndDate, ParkStartDate and ParkEndDate are plain text.
            // Their order and format are not checked, so an end date earlier than its start is
            // stored as given.
            get { if (GetValue("ProtocolStartDate") != null && GetValue("ProtocolStartDate") != "") return GetValue("ProtocolStartDate"); else return null; }
            set { SetValue("ProtocolStartDate", value); }
        }

        public string ProtocolEndDate
        {
            get { if (GetValue("ProtocolEndDate") != null && GetValue("ProtocolEndDate") != "") return GetValue("ProtocolEndDate"); else return null; }
            set { SetValue("ProtocolEndDate", value); }
        }

        public string ParkStartDate
        {
            get { if (GetValue("ParkStartDate") != null && GetValue("ParkStartDate") != "") return GetValue("ParkStartDate"); else return null; }
            set { SetValue("ParkStartDate", value); }
        }

        public string ParkEndDate
        {
            get { if (GetValue("ParkEndDate") != null && GetValue("ParkEndDate") != "") return GetValue("ParkEndDate"); else return null; }
            set { SetValue("ParkEndDate", value); }
        }

        public string PayPeriod
        {
            // PayPeriod is text, not a number, so no arithmetic or validation is done on it here.
            get { if (GetValue("PayPeriod") != null && GetValue("PayPeriod") != "") return GetValue("PayPeriod"); else return null; }
            set { SetValue("PayPeriod", value); }
        }

        public string NextPayDate
        {
            // NextPayDate is not derived from PayPeriod or any other field; it holds only what a
            // caller last set.
            get { if (GetValue("NextPayDate") != null && GetValue("NextPayDate") != "") return GetValue("NextPayDate"); else return null; }
            set { SetValue("NextPayDate", value); }
        }

        public string RentMode
        {
            get { if (GetValue("RentMode") != null && GetValue("RentMode") != "") return GetValue("RentMode"); else return null; }
            set { SetValue("RentMode", value); }
        }

        public string handling
        {
            // The key is the lower-case "handling", spelled the same as the property, whereas
            // TbHSPRParkingCancel uses "Handling" for its key.
            get { if (GetValue("handling") != null && GetValue("handling") != "") return GetValue("handling"); else return null; }
            set { SetValue("handling", value); }
        }

        public string Contact
        {
            get { if (GetValue("Contact") != null && GetValue("Contact") != "") return GetValue("Contact"); else return null; }
            set { SetValue("Contact", value); }
        }

        public string HandDate
        {
            get { if (GetValue("HandDate") != null && GetValue("HandDate") != "") return GetValue("HandDate"); else return null; }
            set { SetValue("HandDate", value); }
        }

        public int IsDelete
        {
            // IsDelete, IsSubmit, IsUse, IsInput and IsListing are int flags. Empty text reads as
            // 0, the same as a stored "0", and any other integer is kept as is.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public int IsSubmit
        {
            get { if (GetValue("IsSubmit") != null && GetValue("IsSubmit") != "") return Convert.ToInt32(GetValue("IsSubmit")); else return 0; }
            set { SetValue("IsSubmit", value.ToString()); }
        }

        public string ParkingCarSign
        {
            // ParkingCarSign, CarSign, CarType, FacBrands, CarColor and CarEmission use the same
            // key names as TbHSPRParkingCar. The classes share no code, though, so each object
            // holds its own copy of these values.
            get { if (GetValue("ParkingCarSign") != null && GetValue("ParkingCarSign") != "") return GetValue("ParkingCarSign"); else return null; }
            set { SetValue("ParkingCarSign", value); }
        }

        public string CarSign
        {
            get { if (GetValue("CarSign") != null && GetValue("CarSign") != "") return GetValue("CarSign"); else return null; }
            set { SetValue("CarSign", value); }
        }

        public string CarType
        {
            get { if (GetValue("CarType") != null && GetValue("CarType") != "") return GetValue("CarType"); else return null; }
            set { SetValue("CarType", value); }
        }

        public string FacBrands
        {
            get { if (GetValue("FacBrands") != null && GetValue("FacBrands") != "") return GetValue("FacBrands"); else return null; }
            set { SetValue("FacBrands", value); }
        }

        public string CarColor
        {
            get { if (GetValue("CarColor") != null && GetValue("CarColor") != "") return GetValue("CarColor"); else return null; }
            set { SetValue("CarColor", value); }
        }

        public string CarEmission
        {
            get { if (GetValue("CarEmission") != null && GetValue("CarEmission") != "") return GetValue("CarEmission"); else return null; }
            set { SetValue("CarEmission", value); }
        }

        public string Phone
        {
            // Phone is kept as text, so leading zeros and symbols survive, unlike the numeric
            // keys, which are rebuilt through ToString.
            get { if (GetValue("Phone") != null && GetValue("Phone") != "") return GetValue("Phone"); else return null; }
            set { SetValue("Phone", value); }
        }

        public int IsUse
        {
            get { if (GetValue("IsUse") != null && GetValue("IsUse") != "") return Convert.ToInt32(GetValue("IsUse")); else return 0; }
            set { SetValue("IsUse", value.ToString()); }
        }

        public int IsInput
        {
            get { if (GetValue("IsInput") != null && GetValue("IsInput") != "") return Convert.ToInt32(GetValue("IsInput")); else return 0; }
            set { SetValue("IsInput", value.ToString()); }
        }

        public int IsListing
        {
            get { if (GetValue("IsListing") != null && GetValue("IsListing") != "") return Convert.ToInt32(GetValue("IsListing")); else return 0; }
            set { SetValue("IsListing", value.ToString()); }
        }

        public string ListingData
        {
            // ListingData is a separate key from the int IsListing; setting one does not change
            // the other.
            get { if (GetValue("ListingData") != null && GetValue("ListingData") != "") return GetValue("ListingData"); else return null; }
            set { SetValue("ListingData", value); }
        }

        public string CarHostName
        {
            // CarHostName follows the string rule: setting "" reads back as null.
            get { if (GetValue("CarHostName") != null && GetValue("CarHostName") != "") return GetValue("CarHostName"); else return null; }
            set { SetValue("CarHostName", value); }
        }
    }
}
