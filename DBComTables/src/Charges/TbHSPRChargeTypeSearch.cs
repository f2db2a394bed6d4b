/*
 * Gathers identifiers, areas, floor, standard and amount values into one object over the
 * ExtensibleObjectBase text store. Each property is read by parsing the stored text, with 0 or
 * null returned when the text is missing or empty, and is written as text. No amount is computed
 * here; any formula or rounding values are only stored and returned.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRChargeTypeSearch : ExtensibleObjectBase
    {
        public TbHSPRChargeTypeSearch()
        {
        }

        public TbHSPRChargeTypeSearch(SerializationInfo info, StreamingContext context)
        {
            // Serialization constructor; the base class's Deserialize restores the store from info
            // before the properties are read.
            Deserialize(info, context);
        }

        public long RoomID
        {
            // An unset RoomID and RoomID = 0 both read as 0. Non-numeric text in the store throws
            // FormatException on read.
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long ChargeTypeID
        {
            get { if (GetValue("ChargeTypeID") != null && GetValue("ChargeTypeID") != "") return Convert.ToInt64(GetValue("ChargeTypeID")); else return 0; }
            set { SetValue("ChargeTypeID", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public decimal BuildArea
        {
            // BuildArea and InteriorArea are parsed with Convert.ToDecimal under the current
            // culture. For example, "88.5" written and read with a point as the separator gives
            // 88.5.
            get { if (GetValue("BuildArea") != null && GetValue("BuildArea") != "") return Convert.ToDecimal(GetValue("BuildArea")); else return 0; }
            set { SetValue("BuildArea", value.ToString()); }
        }

        public decimal InteriorArea
        {
            get { if (GetValue("InteriorArea") != null && GetValue("InteriorArea") != "") return Convert.ToDecimal(GetValue("InteriorArea")); else return 0; }
            set { SetValue("InteriorArea", value.ToString()); }
        }

        public int FloorSNum
        {
            // Any int is stored; negative or zero floor counts are not rejected.
            get { if (GetValue("FloorSNum") != null && GetValue("FloorSNum") != "") return Convert.ToInt32(GetValue("FloorSNum")); else return 0; }
            set { SetValue("FloorSNum", value.ToString()); }
        }

        public long StanID
        {
            get { if (GetValue("StanID") != null && GetValue("StanID") != "") return Convert.ToInt64(GetValue("StanID")); else return 0; }
            set { SetValue("StanID", value.ToString()); }
        }

        public decimal StanAmount
        {
            // StanAmount and FeesAmount are independent fields; nothing here derives FeesAmount
            // from StanAmount or from the areas.
            get { if (GetValue("StanAmount") != null && GetValue("StanAmount") != "") return Convert.ToDecimal(GetValue("StanAmount")); else return 0; }
            set { SetValue("StanAmount", value.ToString()); }
        }

        public decimal FeesAmount
        {
            get { if (GetValue("FeesAmount") != null && GetValue("FeesAmount") != "") return Convert.ToDecimal(GetValue("FeesAmount")); else return 0; }
            set { SetValue("FeesAmount", value.ToString()); }
        }

        public int StanFormula
        {
            // StanFormula and RoundingNum are plain ints that are only stored and returned; no
            // formula or rounding is applied in this class.
            get { if (GetValue("StanFormula") != null && GetValue("StanFormula") != "") return Convert.ToInt32(GetValue("StanFormula")); else return 0; }
            set { SetValue("StanFormula", value.ToString()); }
        }

        public int RoundingNum
        {
            get { if (GetValue("RoundingNum") != null && GetValue("RoundingNum") != "") return Convert.ToInt32(GetValue("RoundingNum")); else return 0; }
            set { SetValue("RoundingNum", value.ToString()); }
        }

        public string SQLEx
        {
            // An empty SQLEx reads back as null, so callers that build text from it need to handle
            // null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
