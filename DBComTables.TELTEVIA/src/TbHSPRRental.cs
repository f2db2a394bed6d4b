/*
 * Gives typed access to one rental listing record kept in the ExtensibleObjectBase value store,
 * covering location, size, condition, contacts, price, processing flags and free text. Every
 * property uses its own name as the key for GetValue and SetValue, so the key strings must match
 * in all three getter calls and in the setter. Text properties read as null when missing or empty.
 * Int, long and decimal properties are parsed from the stored text on each read and fall back to
 * 0.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRRental : ExtensibleObjectBase
    {
        public TbHSPRRental()
        {
        }

        public TbHSPRRental(SerializationInfo info, StreamingContext context)
        {
            // Passes the serialized data to the inherited Deserialize, and the properties below
            // read whatever it places in the store.
            Deserialize(info, context);
        }

        public int CommID
        {
            // CommID is read with Convert.ToInt32: "15" gives 15, a missing or empty value gives
            // 0, and text outside the int range throws OverflowException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long RentalID
        {
            // RentalID is long. A value set to 0 is stored as "0" and reads back as 0, which is
            // the same result as a value never set.
            get { if (GetValue("RentalID") != null && GetValue("RentalID") != "") return Convert.ToInt64(GetValue("RentalID")); else return 0; }
            set { SetValue("RentalID", value.ToString()); }
        }

        public string SQLEx
        {
            // SQLEx is stored and returned like any other text value, and this class does nothing
            // else with it.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long RoomID
        {
            // RoomID is parsed as long like RentalID, and non-numeric stored text such as "A12"
            // throws FormatException rather than returning 0.
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public string CustName
        {
            // Setting CustName to "" reads back as null because the getter treats empty text as
            // missing, so callers checking for "" will never see it.
            get { if (GetValue("CustName") != null && GetValue("CustName") != "") return GetValue("CustName"); else return null; }
            set { SetValue("CustName", value); }
        }

        public string RentalType
        {
            get { if (GetValue("RentalType") != null && GetValue("RentalType") != "") return GetValue("RentalType"); else return null; }
            set { SetValue("RentalType", value); }
        }

        public string RegiDate
        {
            // RegiDate is stored and returned as text, so its format depends on what the caller
            // set, and no date parsing happens here.
            get { if (GetValue("RegiDate") != null && GetValue("RegiDate") != "") return GetValue("RegiDate"); else return null; }
            set { SetValue("RegiDate", value); }
        }

        public string RoomSign
        {
            get { if (GetValue("RoomSign") != null && GetValue("RoomSign") != "") return GetValue("RoomSign"); else return null; }
            set { SetValue("RoomSign", value); }
        }

        public string Province
        {
            // Province, City, Borough, Street and GateSign are separate values, and the class
            // neither combines them nor keeps them consistent with RoomAddr.
            get { if (GetValue("Province") != null && GetValue("Province") != "") return GetValue("Province"); else return null; }
            set { SetValue("Province", value); }
        }

        public string City
        {
            get { if (GetValue("City") != null && GetValue("City") != "") return GetValue("City"); else return null; }
            set { SetValue("City", value); }
        }

        public string Borough
        {
            get { if (GetValue("Borough") != null && GetValue("Borough") != "") return GetValue("Borough"); else return null; }
            set { SetValue("Borough", value); }
        }

        public string Street
        {
            get { if (GetValue("Street") != null && GetValue("Street") != "") return GetValue("Street"); else return null; }
            set { SetValue("Street", value); }
        }

        public string GateSign
        {
            get { if (GetValue("GateSign") != null && GetValue("GateSign") != "") return GetValue("GateSign"); else return null; }
            set { SetValue("GateSign", value); }
        }

        public string RoomAddr
        {
            // RoomAddr is stored on its own, so clearing the separate location parts does not
            // clear it.
            get { if (GetValue("RoomAddr") != null && GetValue("RoomAddr") != "") return GetValue("RoomAddr"); else return null; }
            set { SetValue("RoomAddr", value); }
        }

        public string RoomModel
        {
            get { if (GetValue("RoomModel") != null && GetValue("RoomModel") != "") return GetValue("RoomModel"); else return null; }
            set { SetValue("RoomModel", value); }
        }

        public string RoomType
        {
            get { if (GetValue("RoomType") != null && GetValue("RoomType") != "") return GetValue("RoomType"); else return null; }
            set { SetValue("RoomType", value); }
        }

        public string RoomPurpose
        {
            get { if (GetValue("RoomPurpose") != null && GetValue("RoomPurpose") != "") return GetValue("RoomPurpose"); else return null; }
            set { SetValue("RoomPurpose", value); }
        }

        public string PropertyRight
        {
            get { if (GetValue("PropertyRight") != null && GetValue("PropertyRight") != "") return GetValue("PropertyRight"); else return null; }
            set { SetValue("PropertyRight", value); }
        }

        public string RoomTowards
        {
            get { if (GetValue("RoomTowards") != null && GetValue("RoomTowards") != "") return GetValue("RoomTowards"); else return null; }
            set { SetValue("RoomTowards", value); }
        }

        public decimal BuildArea
        {
            // BuildArea is parsed with Convert.ToDecimal in the current culture, so "85.5" reads
            // as 85.5 under a culture that uses a dot as the decimal separator.
            get { if (GetValue("BuildArea") != null && GetValue("BuildArea") != "") return Convert.ToDecimal(GetValue("BuildArea")); else return 0; }
            set { SetValue("BuildArea", value.ToString()); }
        }

        public decimal InteriorArea
        {
            // InteriorArea uses the same decimal parsing as BuildArea, and a missing value reads
            // as 0, which cannot be told apart from a real zero area.
            get { if (GetValue("InteriorArea") != null && GetValue("InteriorArea") != "") return Convert.ToDecimal(GetValue("InteriorArea")); else return 0; }
            set { SetValue("InteriorArea", value.ToString()); }
        }

        public decimal CommonArea
        {
            // The class does not check that BuildArea relates to InteriorArea and CommonArea, and
            // each area is stored and read on its own.
            get { if (GetValue("CommonArea") != null && GetValue("CommonArea") != "") return Convert.ToDecimal(GetValue("CommonArea")); else return 0; }
            set { SetValue("CommonArea", value.ToString()); }
        }

        public string RightsSign
        {
            get { if (GetValue("RightsSign") != null && GetValue("RightsSign") != "") return GetValue("RightsSign"); else return null; }
            set { SetValue("RightsSign", value); }
        }

        public string PropertyUses
        {
            get { if (GetValue("PropertyUses") != null && GetValue("PropertyUses") != "") return GetValue("PropertyUses"); else return null; }
            set { SetValue("PropertyUses", value); }
        }

        public string RoomAge
        {
            // RoomAge, FloorsNum and Floors are text properties, so values such as "12" come back
            // as strings and are not validated as numbers.
            get { if (GetValue("RoomAge") != null && GetValue("RoomAge") != "") return GetValue("RoomAge"); else return null; }
            set { SetValue("RoomAge", value); }
        }

        public string FloorsNum
        {
            get { if (GetValue("FloorsNum") != null && GetValue("FloorsNum") != "") return GetValue("FloorsNum"); else return null; }
            set { SetValue("FloorsNum", value); }
        }

        public string Floors
        {
            get { if (GetValue("Floors") != null && GetValue("Floors") != "") return GetValue("Floors"); else return null; }
            set { SetValue("Floors", value); }
        }

        public string FitmenState
        {
            // FitmenState and the descriptive properties after it are free text, with no list of
            // allowed values in this class.
            get { if (GetValue("FitmenState") != null && GetValue("FitmenState") != "") return GetValue("FitmenState"); else return null; }
            set { SetValue("FitmenState", value); }
        }

        public string RoomEstable
        {
            get { if (GetValue("RoomEstable") != null && GetValue("RoomEstable") != "") return GetValue("RoomEstable"); else return null; }
            set { SetValue("RoomEstable", value); }
        }

        public string AroundSetting
        {
            get { if (GetValue("AroundSetting") != null && GetValue("AroundSetting") != "") return GetValue("AroundSetting"); else return null; }
            set { SetValue("AroundSetting", value); }
        }

        public string TrafficState
        {
            get { if (GetValue("TrafficState") != null && GetValue("TrafficState") != "") return GetValue("TrafficState"); else return null; }
            set { SetValue("TrafficState", value); }
        }

        public string OtherState
        {
            get { if (GetValue("OtherState") != null && GetValue("OtherState") != "") return GetValue("OtherState"); else return null; }
            set { SetValue("OtherState", value); }
        }

        public string SeeRoomDate
        {
            // SeeRoomDate and BackRoomDate are plain text, with no ordering check between them.
            get { if (GetValue("SeeRoomDate") != null && GetValue("SeeRoomDate") != "") return GetValue("SeeRoomDate"); else return null; }
            set { SetValue("SeeRoomDate", value); }
        }

        public string BackRoomDate
        {
            get { if (GetValue("BackRoomDate") != null && GetValue("BackRoomDate") != "") return GetValue("BackRoomDate"); else return null; }
            set { SetValue("BackRoomDate", value); }
        }

        public string LinkMan
        {
            get { if (GetValue("LinkMan") != null && GetValue("LinkMan") != "") return GetValue("LinkMan"); else return null; }
            set { SetValue("LinkMan", value); }
        }

        public string LinkManTel
        {
            // LinkManTel is text, so leading zeros and symbols such as "+" are kept exactly as
            // set.
            get { if (GetValue("LinkManTel") != null && GetValue("LinkManTel") != "") return GetValue("LinkManTel"); else return null; }
            set { SetValue("LinkManTel", value); }
        }

        public decimal RentalRent
        {
            // RentalRent and RentalAmount are read independently, and neither is derived here from
            // the other or from an area.
            get { if (GetValue("RentalRent") != null && GetValue("RentalRent") != "") return Convert.ToDecimal(GetValue("RentalRent")); else return 0; }
            // decimal.ToString uses the current culture, so 1200.50 is written as "1200.50" or
            // "1200,50". Reading it back under a different culture can fail or give another
            // number.
            set { SetValue("RentalRent", value.ToString()); }
        }

        public decimal RentalAmount
        {
            get { if (GetValue("RentalAmount") != null && GetValue("RentalAmount") != "") return Convert.ToDecimal(GetValue("RentalAmount")); else return 0; }
            set { SetValue("RentalAmount", value.ToString()); }
        }

        public string RentPeriod
        {
            // RentPeriod is text and is not parsed, so the caller must interpret the period.
            get { if (GetValue("RentPeriod") != null && GetValue("RentPeriod") != "") return GetValue("RentPeriod"); else return null; }
            set { SetValue("RentPeriod", value); }
        }

        public string RentMode
        {
            // RentMode and SaleMode are independent text values, and setting one does not change
            // the other.
            get { if (GetValue("RentMode") != null && GetValue("RentMode") != "") return GetValue("RentMode"); else return null; }
            set { SetValue("RentMode", value); }
        }

        public string SaleMode
        {
            get { if (GetValue("SaleMode") != null && GetValue("SaleMode") != "") return GetValue("SaleMode"); else return null; }
            set { SetValue("SaleMode", value); }
        }

        public string InfoSource
        {
            get { if (GetValue("InfoSource") != null && GetValue("InfoSource") != "") return GetValue("InfoSource"); else return null; }
            set { SetValue("InfoSource", value); }
        }

        public string AdmiMan
        {
            get { if (GetValue("AdmiMan") != null && GetValue("AdmiMan") != "") return GetValue("AdmiMan"); else return null; }
            set { SetValue("AdmiMan", value); }
        }

        public string AdmiDate
        {
            // AdmiDate is text like the other dates here and is not set automatically alongside
            // AdmiMan.
            get { if (GetValue("AdmiDate") != null && GetValue("AdmiDate") != "") return GetValue("AdmiDate"); else return null; }
            set { SetValue("AdmiDate", value); }
        }

        public int IsSubmit
        {
            // IsSubmit, IsIssue and IsTransact are int flags parsed by Convert.ToInt32. They are
            // not restricted to 0 or 1, and a missing flag reads as 0.
            get { if (GetValue("IsSubmit") != null && GetValue("IsSubmit") != "") return Convert.ToInt32(GetValue("IsSubmit")); else return 0; }
            set { SetValue("IsSubmit", value.ToString()); }
        }

        public int IsIssue
        {
            get { if (GetValue("IsIssue") != null && GetValue("IsIssue") != "") return Convert.ToInt32(GetValue("IsIssue")); else return 0; }
            set { SetValue("IsIssue", value.ToString()); }
        }

        public int IsTransact
        {
            get { if (GetValue("IsTransact") != null && GetValue("IsTransact") != "") return Convert.ToInt32(GetValue("IsTransact")); else return 0; }
            set { SetValue("IsTransact", value.ToString()); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string RentalCode
        {
            // RentalCode is text and separate from the numeric RentalID, and nothing here keeps
            // the two in step.
            get { if (GetValue("RentalCode") != null && GetValue("RentalCode") != "") return GetValue("RentalCode"); else return null; }
            set { SetValue("RentalCode", value); }
        }

        public string DealPurpose
        {
            get { if (GetValue("DealPurpose") != null && GetValue("DealPurpose") != "") return GetValue("DealPurpose"); else return null; }
            set { SetValue("DealPurpose", value); }
        }

        public string OtherDealPlace
        {
            // OtherDealPlace and the message fields below it are free text, and an empty value
            // reads back as null.
            get { if (GetValue("OtherDealPlace") != null && GetValue("OtherDealPlace") != "") return GetValue("OtherDealPlace"); else return null; }
            set { SetValue("OtherDealPlace", value); }
        }

        public string ReferMessage
        {
            get { if (GetValue("ReferMessage") != null && GetValue("ReferMessage") != "") return GetValue("ReferMessage"); else return null; }
            set { SetValue("ReferMessage", value); }
        }

        public string ScoutMessage
        {
            get { if (GetValue("ScoutMessage") != null && GetValue("ScoutMessage") != "") return GetValue("ScoutMessage"); else return null; }
            set { SetValue("ScoutMessage", value); }
        }

        public string DeskClerk
        {
            get { if (GetValue("DeskClerk") != null && GetValue("DeskClerk") != "") return GetValue("DeskClerk"); else return null; }
            set { SetValue("DeskClerk", value); }
        }

        public string BillsSign
        {
            get { if (GetValue("BillsSign") != null && GetValue("BillsSign") != "") return GetValue("BillsSign"); else return null; }
            set { SetValue("BillsSign", value); }
        }

        public string ChangeDate
        {
            get { if (GetValue("ChangeDate") != null && GetValue("ChangeDate") != "") return GetValue("ChangeDate"); else return null; }
            // ChangeDate is not updated when other properties are set and changes only through its
            // own setter.
            set { SetValue("ChangeDate", value); }
        }

        public string RentalInfo
        {
            get { if (GetValue("RentalInfo") != null && GetValue("RentalInfo") != "") return GetValue("RentalInfo"); else return null; }
            // RentalInfo is returned as stored, and an empty string comes back as null like every
            // other text property in this class.
            set { SetValue("RentalInfo", value); }
        }
    }
}
