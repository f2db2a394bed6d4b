/*
 * Exposes a room record with many fields as typed properties over the ExtensibleObjectBase value
 * store, each keyed by its property name. Getters return missing or empty text as 0 for numbers
 * and null for strings. They parse numbers with Convert under the current culture. Setters store
 * the ToString() output, or the string as given. Identifiers such as CommID, RoomID and RegionSNum
 * share key names with the region, scope and share classes.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRRoom : ExtensibleObjectBase
    {
        public TbHSPRRoom()
        {
        }

        /// <summary>
        /// Passes the serialized data to the base Deserialize, which fills the store that all the
        /// room's properties read.
        /// </summary>
        public TbHSPRRoom(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // The CommID setter writes value.ToString(), so -1 is stored as "-1" and reads back as
            // -1, not 0.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public int BuildSNum
        {
            // BuildSNum is an int, yet UnitSNum, FloorSNum and RoomSNum below are strings. So only
            // BuildSNum is parsed, and only it defaults to 0.
            get { if (GetValue("BuildSNum") != null && GetValue("BuildSNum") != "") return Convert.ToInt32(GetValue("BuildSNum")); else return 0; }
            set { SetValue("BuildSNum", value.ToString()); }
        }

        public string UnitSNum
        {
            // UnitSNum is returned as the stored text, so "03" keeps its leading zero, whereas an
            // int field would read it as 3.
            get { if (GetValue("UnitSNum") != null && GetValue("UnitSNum") != "") return GetValue("UnitSNum"); else return null; }
            set { SetValue("UnitSNum", value); }
        }

        public string FloorSNum
        {
            get { if (GetValue("FloorSNum") != null && GetValue("FloorSNum") != "") return GetValue("FloorSNum"); else return null; }
            set { SetValue("FloorSNum", value); }
        }

        public long RoomID
        {
            // RoomID parses as a long. Stored text "1024" reads as 1024, and an unset RoomID reads
            // as 0.
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public string RoomSNum
        {
            get { if (GetValue("RoomSNum") != null && GetValue("RoomSNum") != "") return GetValue("RoomSNum"); else return null; }
            // RoomSNum is text, so "A-101" is kept exactly, whereas an int field would reject it
            // with FormatException.
            set { SetValue("RoomSNum", value); }
        }

        public string RoomSign
        {
            get { if (GetValue("RoomSign") != null && GetValue("RoomSign") != "") return GetValue("RoomSign"); else return null; }
            set { SetValue("RoomSign", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string RoomName
        {
            get { if (GetValue("RoomName") != null && GetValue("RoomName") != "") return GetValue("RoomName"); else return null; }
            set { SetValue("RoomName", value); }
        }

        public int RegionSNum
        {
            // RegionSNum uses the same key name as TbHSPRRegion.RegionSNum, and both parse as int.
            get { if (GetValue("RegionSNum") != null && GetValue("RegionSNum") != "") return Convert.ToInt32(GetValue("RegionSNum")); else return 0; }
            set { SetValue("RegionSNum", value.ToString()); }
        }

        public string UnitName
        {
            get { if (GetValue("UnitName") != null && GetValue("UnitName") != "") return GetValue("UnitName"); else return null; }
            set { SetValue("UnitName", value); }
        }

        public string FloorName
        {
            get { if (GetValue("FloorName") != null && GetValue("FloorName") != "") return GetValue("FloorName"); else return null; }
            set { SetValue("FloorName", value); }
        }

        public string RoomModel
        {
            get { if (GetValue("RoomModel") != null && GetValue("RoomModel") != "") return GetValue("RoomModel"); else return null; }
            set { SetValue("RoomModel", value); }
        }

        public string RoomType
        {
            // RoomType is a string here, while UseType and AreaType further down are int codes
            // parsed with Convert.ToInt32.
            get { if (GetValue("RoomType") != null && GetValue("RoomType") != "") return GetValue("RoomType"); else return null; }
            set { SetValue("RoomType", value); }
        }

        public string PropertyRights
        {
            get { if (GetValue("PropertyRights") != null && GetValue("PropertyRights") != "") return GetValue("PropertyRights"); else return null; }
            set { SetValue("PropertyRights", value); }
        }

        public string RoomTowards
        {
            get { if (GetValue("RoomTowards") != null && GetValue("RoomTowards") != "") return GetValue("RoomTowards"); else return null; }
            set { SetValue("RoomTowards", value); }
        }

        public decimal BuildArea
        {
            // BuildArea text whose value exceeds the decimal range, about 7.9e28, makes
            // Convert.ToDecimal throw OverflowException.
            get { if (GetValue("BuildArea") != null && GetValue("BuildArea") != "") return Convert.ToDecimal(GetValue("BuildArea")); else return 0; }
            set { SetValue("BuildArea", value.ToString()); }
        }

        public decimal CalcArea
        {
            // CalcArea is its own stored value; nothing here derives it from BuildArea,
            // InteriorArea or the common-area fields.
            get { if (GetValue("CalcArea") != null && GetValue("CalcArea") != "") return Convert.ToDecimal(GetValue("CalcArea")); else return 0; }
            set { SetValue("CalcArea", value.ToString()); }
        }

        public decimal InteriorArea
        {
            // Setting InteriorArea to 60m stores "60", which reads back as 60m. Any scale set on
            // the decimal is kept in the text.
            get { if (GetValue("InteriorArea") != null && GetValue("InteriorArea") != "") return Convert.ToDecimal(GetValue("InteriorArea")); else return 0; }
            set { SetValue("InteriorArea", value.ToString()); }
        }

        public decimal CommonArea
        {
            // CommonArea, CommonLobbyArea and CommonLayerArea are separate keys, and setting one
            // never sums it into another.
            get { if (GetValue("CommonArea") != null && GetValue("CommonArea") != "") return Convert.ToDecimal(GetValue("CommonArea")); else return 0; }
            set { SetValue("CommonArea", value.ToString()); }
        }

        public decimal CommonLobbyArea
        {
            get { if (GetValue("CommonLobbyArea") != null && GetValue("CommonLobbyArea") != "") return Convert.ToDecimal(GetValue("CommonLobbyArea")); else return 0; }
            set { SetValue("CommonLobbyArea", value.ToString()); }
        }

        public decimal CommonLayerArea
        {
            get { if (GetValue("CommonLayerArea") != null && GetValue("CommonLayerArea") != "") return Convert.ToDecimal(GetValue("CommonLayerArea")); else return 0; }
            set { SetValue("CommonLayerArea", value.ToString()); }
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

        public int RoomState
        {
            // RoomState is an int code, so non-integer text such as "sold" makes Convert.ToInt32
            // throw FormatException.
            get { if (GetValue("RoomState") != null && GetValue("RoomState") != "") return Convert.ToInt32(GetValue("RoomState")); else return 0; }
            set { SetValue("RoomState", value.ToString()); }
        }

        public long ChargeTypeID
        {
            // ChargeTypeID parses with Convert.ToInt64, which accepts leading and trailing spaces,
            // so " 42 " reads as 42.
            get { if (GetValue("ChargeTypeID") != null && GetValue("ChargeTypeID") != "") return Convert.ToInt64(GetValue("ChargeTypeID")); else return 0; }
            set { SetValue("ChargeTypeID", value.ToString()); }
        }

        public int UsesState
        {
            // UsesState is an int kept separate from RoomState, and each reads 0 when unset.
            get { if (GetValue("UsesState") != null && GetValue("UsesState") != "") return Convert.ToInt32(GetValue("UsesState")); else return 0; }
            set { SetValue("UsesState", value.ToString()); }
        }

        public string FloorHeight
        {
            // FloorHeight is kept as text, so any units or range in it are neither parsed nor
            // checked.
            get { if (GetValue("FloorHeight") != null && GetValue("FloorHeight") != "") return GetValue("FloorHeight"); else return null; }
            set { SetValue("FloorHeight", value); }
        }

        public string BuildStructure
        {
            get { if (GetValue("BuildStructure") != null && GetValue("BuildStructure") != "") return GetValue("BuildStructure"); else return null; }
            set { SetValue("BuildStructure", value); }
        }

        public decimal PoolRatio
        {
            // PoolRatio parses as a decimal with no range check, so "1.5" reads as 1.5m.
            get { if (GetValue("PoolRatio") != null && GetValue("PoolRatio") != "") return Convert.ToDecimal(GetValue("PoolRatio")); else return 0; }
            set { SetValue("PoolRatio", value.ToString()); }
        }

        public string BearParameters
        {
            // BearParameters, Renovation, Configuration and Advertising are free-text fields. An
            // empty string written to any of them reads back as null.
            get { if (GetValue("BearParameters") != null && GetValue("BearParameters") != "") return GetValue("BearParameters"); else return null; }
            set { SetValue("BearParameters", value); }
        }

        public string Renovation
        {
            get { if (GetValue("Renovation") != null && GetValue("Renovation") != "") return GetValue("Renovation"); else return null; }
            set { SetValue("Renovation", value); }
        }

        public string Configuration
        {
            get { if (GetValue("Configuration") != null && GetValue("Configuration") != "") return GetValue("Configuration"); else return null; }
            set { SetValue("Configuration", value); }
        }

        public string Advertising
        {
            get { if (GetValue("Advertising") != null && GetValue("Advertising") != "") return GetValue("Advertising"); else return null; }
            set { SetValue("Advertising", value); }
        }

        public int IsDelete
        {
            // IsDelete parses as an int and is separate from DelUser and DelDate, so setting one
            // leaves the others as they were.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string UserCode
        {
            // UserCode is text under its own key, separate from DelUser, and this class fills in
            // neither of them.
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public int IsSplitUnite
        {
            // IsSplitUnite is an int flag with no limit on its values, so "2" reads as 2.
            get { if (GetValue("IsSplitUnite") != null && GetValue("IsSplitUnite") != "") return Convert.ToInt32(GetValue("IsSplitUnite")); else return 0; }
            set { SetValue("IsSplitUnite", value.ToString()); }
        }

        public decimal GardenArea
        {
            get { if (GetValue("GardenArea") != null && GetValue("GardenArea") != "") return Convert.ToDecimal(GetValue("GardenArea")); else return 0; }
            set { SetValue("GardenArea", value.ToString()); }
        }

        public decimal PropertyArea
        {
            // PropertyArea is read independently of the other areas. With no sign check, a stored
            // "-5" reads as -5m.
            get { if (GetValue("PropertyArea") != null && GetValue("PropertyArea") != "") return Convert.ToDecimal(GetValue("PropertyArea")); else return 0; }
            set { SetValue("PropertyArea", value.ToString()); }
        }

        public int AreaType
        {
            // AreaType is an int code under its own key. Its value is not checked here, and an
            // unset value reads as 0.
            get { if (GetValue("AreaType") != null && GetValue("AreaType") != "") return Convert.ToInt32(GetValue("AreaType")); else return 0; }
            set { SetValue("AreaType", value.ToString()); }
        }

        public decimal YardArea
        {
            // YardArea and GardenArea are separate decimals. A stored "12.0" keeps its scale and
            // reads as 12.0m.
            get { if (GetValue("YardArea") != null && GetValue("YardArea") != "") return Convert.ToDecimal(GetValue("YardArea")); else return 0; }
            set { SetValue("YardArea", value.ToString()); }
        }

        public string DelUser
        {
            get { if (GetValue("DelUser") != null && GetValue("DelUser") != "") return GetValue("DelUser"); else return null; }
            set { SetValue("DelUser", value); }
        }

        public string DelDate
        {
            // DelDate is text, not a DateTime, so unlike TbHSPRPublicMeter.DeleteDate it never
            // yields DateTime.MinValue. An unset value reads as null.
            get { if (GetValue("DelDate") != null && GetValue("DelDate") != "") return GetValue("DelDate"); else return null; }
            set { SetValue("DelDate", value); }
        }

        public long BedTypeID
        {
            // BedTypeID parses as a long, so a 20-digit value makes Convert.ToInt64 throw
            // OverflowException.
            get { if (GetValue("BedTypeID") != null && GetValue("BedTypeID") != "") return Convert.ToInt64(GetValue("BedTypeID")); else return 0; }
            set { SetValue("BedTypeID", value.ToString()); }
        }

        public int UseType
        {
            // For UseType, "2" reads as 2, while "2.0" throws FormatException because
            // Convert.ToInt32 accepts integer text only.
            get { if (GetValue("UseType") != null && GetValue("UseType") != "") return Convert.ToInt32(GetValue("UseType")); else return 0; }
            set { SetValue("UseType", value.ToString()); }
        }

        public string getHouseStartDate
        {
            // getHouseStartDate and getHouseEndDate are stored as text, and nothing checks that
            // the start comes before the end.
            get { if (GetValue("getHouseStartDate") != null && GetValue("getHouseStartDate") != "") return GetValue("getHouseStartDate"); else return null; }
            set { SetValue("getHouseStartDate", value); }
        }

        public string getHouseEndDate
        {
            get { if (GetValue("getHouseEndDate") != null && GetValue("getHouseEndDate") != "") return GetValue("getHouseEndDate"); else return null; }
            set { SetValue("getHouseEndDate", value); }
        }

        public string SaleState
        {
            // SaleState is a string, while PayState below is an int, so only PayState is parsed
            // and defaults to 0.
            get { if (GetValue("SaleState") != null && GetValue("SaleState") != "") return GetValue("SaleState"); else return null; }
            set { SetValue("SaleState", value); }
        }

        public int PayState
        {
            get { if (GetValue("PayState") != null && GetValue("PayState") != "") return Convert.ToInt32(GetValue("PayState")); else return 0; }
            set { SetValue("PayState", value.ToString()); }
        }

        public string ContSubDate
        {
            // ContSubDate, TakeOverDate and ActualSubDate are each plain text under their own
            // keys. The getter returns them unparsed and reads "" as null.
            get { if (GetValue("ContSubDate") != null && GetValue("ContSubDate") != "") return GetValue("ContSubDate"); else return null; }
            set { SetValue("ContSubDate", value); }
        }

        public string TakeOverDate
        {
            get { if (GetValue("TakeOverDate") != null && GetValue("TakeOverDate") != "") return GetValue("TakeOverDate"); else return null; }
            set { SetValue("TakeOverDate", value); }
        }

        public string ActualSubDate
        {
            get { if (GetValue("ActualSubDate") != null && GetValue("ActualSubDate") != "") return GetValue("ActualSubDate"); else return null; }
            set { SetValue("ActualSubDate", value); }
        }

        public string FittingTime
        {
            // FittingTime and StayTime are text fields too, so any text is stored verbatim and no
            // duration or time parsing happens.
            get { if (GetValue("FittingTime") != null && GetValue("FittingTime") != "") return GetValue("FittingTime"); else return null; }
            set { SetValue("FittingTime", value); }
        }

        public string StayTime
        {
            get { if (GetValue("StayTime") != null && GetValue("StayTime") != "") return GetValue("StayTime"); else return null; }
            set { SetValue("StayTime", value); }
        }

        public string PayBeginDate
        {
            // PayBeginDate is returned exactly as stored, so callers that need a DateTime must
            // parse it themselves.
            get { if (GetValue("PayBeginDate") != null && GetValue("PayBeginDate") != "") return GetValue("PayBeginDate"); else return null; }
            set { SetValue("PayBeginDate", value); }
        }

        public string ContractSign
        {
            get { if (GetValue("ContractSign") != null && GetValue("ContractSign") != "") return GetValue("ContractSign"); else return null; }
            set { SetValue("ContractSign", value); }
        }

        public string PayDateChangeMemo
        {
            // PayDateChangeMemo is free text under its own key, and setting PayBeginDate does not
            // write it.
            get { if (GetValue("PayDateChangeMemo") != null && GetValue("PayDateChangeMemo") != "") return GetValue("PayDateChangeMemo"); else return null; }
            set { SetValue("PayDateChangeMemo", value); }
        }

        public string ConstUnitName
        {
            // Each read calls GetValue("ConstUnitName") up to three times: once for each check and
            // once for the result.
            get { if (GetValue("ConstUnitName") != null && GetValue("ConstUnitName") != "") return GetValue("ConstUnitName"); else return null; }
            set { SetValue("ConstUnitName", value); }
        }

        public string LiveStates
        {
            // LiveStates is text, so any value is stored and returned unchanged, including one
            // outside any expected set.
            get { if (GetValue("LiveStates") != null && GetValue("LiveStates") != "") return GetValue("LiveStates"); else return null; }
            set { SetValue("LiveStates", value); }
        }

        public string ProjectProperty
        {
            get { if (GetValue("ProjectProperty") != null && GetValue("ProjectProperty") != "") return GetValue("ProjectProperty"); else return null; }
            set { SetValue("ProjectProperty", value); }
        }
    }
}
