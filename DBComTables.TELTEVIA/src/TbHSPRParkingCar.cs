/*
 * Holds one record as text values in the ExtensibleObjectBase store, exposed through typed
 * properties. Most members are strings, returned as stored or as null when the stored text is null
 * or empty. CommID and IsDelete parse as Int32, and CarID, ParkID, HandID and CustID parse as
 * Int64, each giving 0 for null or empty text. Setters write through SetValue, converting numbers
 * with ToString. Nothing checks formats, ranges or links between properties, so the values can be
 * set in any order.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRParkingCar : ExtensibleObjectBase
    {
        public TbHSPRParkingCar()
        {
        }

        public TbHSPRParkingCar(SerializationInfo info, StreamingContext context)
        {
            // Restores the object by passing the serialization data to the base Deserialize.
            Deserialize(info, context);
        }

        public int CommID
        {
            // Example: stored "15" reads as 15 and stored "" reads as 0. Stored "15.0" is not a
            // whole number and makes Convert.ToInt32 throw FormatException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long CarID
        {
            // CarID, ParkID, HandID and CustID are longs, so they take values beyond Int32, such
            // as 5000000000, that CommID would reject with OverflowException.
            get { if (GetValue("CarID") != null && GetValue("CarID") != "") return Convert.ToInt64(GetValue("CarID")); else return 0; }
            set { SetValue("CarID", value.ToString()); }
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

        public string RoomSign
        {
            // String getters turn empty text into null, so a caller who sets "" gets null back and
            // must handle null rather than empty text.
            get { if (GetValue("RoomSign") != null && GetValue("RoomSign") != "") return GetValue("RoomSign"); else return null; }
            set { SetValue("RoomSign", value); }
        }

        public string ParkingCarSign
        {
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

        public string CarEngineSign
        {
            get { if (GetValue("CarEngineSign") != null && GetValue("CarEngineSign") != "") return GetValue("CarEngineSign"); else return null; }
            set { SetValue("CarEngineSign", value); }
        }

        public string CarShelfSign
        {
            get { if (GetValue("CarShelfSign") != null && GetValue("CarShelfSign") != "") return GetValue("CarShelfSign"); else return null; }
            set { SetValue("CarShelfSign", value); }
        }

        public string FacBrands
        {
            get { if (GetValue("FacBrands") != null && GetValue("FacBrands") != "") return GetValue("FacBrands"); else return null; }
            set { SetValue("FacBrands", value); }
        }

        public string Weight
        {
            // Weight, Deadweight and Passenger are strings, not numbers. Any text is accepted and
            // returned unchanged, and none of it is parsed here.
            get { if (GetValue("Weight") != null && GetValue("Weight") != "") return GetValue("Weight"); else return null; }
            set { SetValue("Weight", value); }
        }

        public string Deadweight
        {
            get { if (GetValue("Deadweight") != null && GetValue("Deadweight") != "") return GetValue("Deadweight"); else return null; }
            set { SetValue("Deadweight", value); }
        }

        public string Passenger
        {
            get { if (GetValue("Passenger") != null && GetValue("Passenger") != "") return GetValue("Passenger"); else return null; }
            set { SetValue("Passenger", value); }
        }

        public string FrontPass
        {
            get { if (GetValue("FrontPass") != null && GetValue("FrontPass") != "") return GetValue("FrontPass"); else return null; }
            set { SetValue("FrontPass", value); }
        }

        public string CarRegDate
        {
            // CarRegDate, CarGrantDate and the other date keys are kept as text, so no format is
            // enforced and an invalid date is stored as given.
            get { if (GetValue("CarRegDate") != null && GetValue("CarRegDate") != "") return GetValue("CarRegDate"); else return null; }
            set { SetValue("CarRegDate", value); }
        }

        public string CarGrantDate
        {
            get { if (GetValue("CarGrantDate") != null && GetValue("CarGrantDate") != "") return GetValue("CarGrantDate"); else return null; }
            set { SetValue("CarGrantDate", value); }
        }

        public string CarInsurer
        {
            get { if (GetValue("CarInsurer") != null && GetValue("CarInsurer") != "") return GetValue("CarInsurer"); else return null; }
            set { SetValue("CarInsurer", value); }
        }

        public string CarInsSign
        {
            get { if (GetValue("CarInsSign") != null && GetValue("CarInsSign") != "") return GetValue("CarInsSign"); else return null; }
            set { SetValue("CarInsSign", value); }
        }

        public string CarInsContent
        {
            get { if (GetValue("CarInsContent") != null && GetValue("CarInsContent") != "") return GetValue("CarInsContent"); else return null; }
            set { SetValue("CarInsContent", value); }
        }

        public string CarEmission
        {
            get { if (GetValue("CarEmission") != null && GetValue("CarEmission") != "") return GetValue("CarEmission"); else return null; }
            set { SetValue("CarEmission", value); }
        }

        public string CarColor
        {
            get { if (GetValue("CarColor") != null && GetValue("CarColor") != "") return GetValue("CarColor"); else return null; }
            set { SetValue("CarColor", value); }
        }

        public int IsDelete
        {
            // IsDelete is an int flag with no range check. A stored "1" reads as 1 and empty text
            // as 0, while text like "true" makes Convert.ToInt32 throw.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
