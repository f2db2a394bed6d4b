/*
 * Exposes the values of one area record as typed properties over the base class's named text
 * store. Old and new pairs of area and area-type values sit side by side, but the class only
 * stores and returns them and never compares them. Integers and decimals are written with ToString
 * and parsed back with Convert. Missing or empty text reads as 0 for numbers and as null for
 * strings.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    /// <summary>
    /// Serializable, so the inherited value store travels with the object when it is serialized.
    /// </summary>
    [Serializable]
    public class TbHSPRRoomAreaHis : ExtensibleObjectBase
    {
        public TbHSPRRoomAreaHis()
        {
        }

        /// <summary>
        /// Rebuilds the object during deserialization by passing info and context to the inherited
        /// Deserialize.
        /// </summary>
        public TbHSPRRoomAreaHis(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // Reads go through Convert.ToInt32, so stored text beyond the int range throws
            // OverflowException and non-numeric text throws FormatException. Empty or absent text
            // returns 0 without parsing.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long AreaChangeID
        {
            // Each read may call GetValue up to three times: twice to screen out null and "", and
            // once more to fetch the text that is parsed.
            get { if (GetValue("AreaChangeID") != null && GetValue("AreaChangeID") != "") return Convert.ToInt64(GetValue("AreaChangeID")); else return 0; }
            set { SetValue("AreaChangeID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public int OldAreaType
        {
            // OldAreaType and AreaType are stored separately, and neither setter touches the
            // other, so a caller that changes one must keep the pair consistent itself.
            get { if (GetValue("OldAreaType") != null && GetValue("OldAreaType") != "") return Convert.ToInt32(GetValue("OldAreaType")); else return 0; }
            set { SetValue("OldAreaType", value.ToString()); }
        }

        public int AreaType
        {
            get { if (GetValue("AreaType") != null && GetValue("AreaType") != "") return Convert.ToInt32(GetValue("AreaType")); else return 0; }
            set { SetValue("AreaType", value.ToString()); }
        }

        public decimal OldBuildArea
        {
            // Setting 85.5m stores "85.5" under a culture whose decimal separator is a dot.
            // Convert.ToDecimal parses it back under the current culture, so the text round-trips
            // only while that culture stays the same.
            get { if (GetValue("OldBuildArea") != null && GetValue("OldBuildArea") != "") return Convert.ToDecimal(GetValue("OldBuildArea")); else return 0; }
            set { SetValue("OldBuildArea", value.ToString()); }
        }

        public decimal NewBuildArea
        {
            // Like every decimal here, a missing NewBuildArea reads as 0, which is the same as a
            // real zero area.
            get { if (GetValue("NewBuildArea") != null && GetValue("NewBuildArea") != "") return Convert.ToDecimal(GetValue("NewBuildArea")); else return 0; }
            set { SetValue("NewBuildArea", value.ToString()); }
        }

        public decimal OldInteriorArea
        {
            get { if (GetValue("OldInteriorArea") != null && GetValue("OldInteriorArea") != "") return Convert.ToDecimal(GetValue("OldInteriorArea")); else return 0; }
            set { SetValue("OldInteriorArea", value.ToString()); }
        }

        public decimal NewInteriorArea
        {
            get { if (GetValue("NewInteriorArea") != null && GetValue("NewInteriorArea") != "") return Convert.ToDecimal(GetValue("NewInteriorArea")); else return 0; }
            set { SetValue("NewInteriorArea", value.ToString()); }
        }

        public decimal OldCommonArea
        {
            get { if (GetValue("OldCommonArea") != null && GetValue("OldCommonArea") != "") return Convert.ToDecimal(GetValue("OldCommonArea")); else return 0; }
            set { SetValue("OldCommonArea", value.ToString()); }
        }

        public decimal NewCommonArea
        {
            get { if (GetValue("NewCommonArea") != null && GetValue("NewCommonArea") != "") return Convert.ToDecimal(GetValue("NewCommonArea")); else return 0; }
            set { SetValue("NewCommonArea", value.ToString()); }
        }

        public decimal OldGardenArea
        {
            get { if (GetValue("OldGardenArea") != null && GetValue("OldGardenArea") != "") return Convert.ToDecimal(GetValue("OldGardenArea")); else return 0; }
            set { SetValue("OldGardenArea", value.ToString()); }
        }

        public decimal NewGardenArea
        {
            get { if (GetValue("NewGardenArea") != null && GetValue("NewGardenArea") != "") return Convert.ToDecimal(GetValue("NewGardenArea")); else return 0; }
            set { SetValue("NewGardenArea", value.ToString()); }
        }

        public string ChangeDate
        {
            // ChangeDate is kept as raw text and is never parsed as a date, so any string is
            // accepted and only "" is turned into null.
            get { if (GetValue("ChangeDate") != null && GetValue("ChangeDate") != "") return GetValue("ChangeDate"); else return null; }
            set { SetValue("ChangeDate", value); }
        }

        public string UserCode
        {
            // A user code that was never set and one set to "" both read as null.
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }
    }
}
