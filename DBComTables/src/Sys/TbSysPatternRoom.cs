/*
 * Typed properties over the inherited GetValue/SetValue store for a record with CommID and
 * PatternCode. It holds five Interval text values, four int widths (BuildWidth, UnitWidth,
 * FloorWidth, RoomWidth) and four SNumCode text values with matching prefixes. The class only
 * stores and returns these values and does not combine them into anything itself. Widths read 0
 * when unset, and texts read null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysPatternRoom : ExtensibleObjectBase
    {
        public TbSysPatternRoom()
        {
        }

        public TbSysPatternRoom(SerializationInfo info, StreamingContext context)
        {
            // The serialization data is passed to the inherited Deserialize.
            Deserialize(info, context);
        }

        /// <summary>
        /// CommID reads 0 both when it is unset and when it is set to 0.
        /// </summary>
        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string PatternCode
        {
            get { if (GetValue("PatternCode") != null && GetValue("PatternCode") != "") return GetValue("PatternCode"); else return null; }
            set { SetValue("PatternCode", value); }
        }

        /// <summary>
        /// SQLEx is stored like any other string key, even though it sits between the key fields
        /// and the name.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// PatternName is plain text with no uniqueness check.
        /// </summary>
        public string PatternName
        {
            get { if (GetValue("PatternName") != null && GetValue("PatternName") != "") return GetValue("PatternName"); else return null; }
            set { SetValue("PatternName", value); }
        }

        /// <summary>
        /// Interval1 to Interval5 are separate keys with no shared logic. Each is free text, and an
        /// empty one reads null, so callers that join them must handle null.
        /// </summary>
        public string Interval1
        {
            get { if (GetValue("Interval1") != null && GetValue("Interval1") != "") return GetValue("Interval1"); else return null; }
            set { SetValue("Interval1", value); }
        }

        public string Interval2
        {
            get { if (GetValue("Interval2") != null && GetValue("Interval2") != "") return GetValue("Interval2"); else return null; }
            set { SetValue("Interval2", value); }
        }

        public string Interval3
        {
            get { if (GetValue("Interval3") != null && GetValue("Interval3") != "") return GetValue("Interval3"); else return null; }
            set { SetValue("Interval3", value); }
        }

        public string Interval4
        {
            get { if (GetValue("Interval4") != null && GetValue("Interval4") != "") return GetValue("Interval4"); else return null; }
            set { SetValue("Interval4", value); }
        }

        public string Interval5
        {
            get { if (GetValue("Interval5") != null && GetValue("Interval5") != "") return GetValue("Interval5"); else return null; }
            set { SetValue("Interval5", value); }
        }

        /// <summary>
        /// Widths are stored as their decimal text; for example, BuildWidth = 2 becomes "2".
        /// Negative values are not rejected.
        /// </summary>
        public int BuildWidth
        {
            get { if (GetValue("BuildWidth") != null && GetValue("BuildWidth") != "") return Convert.ToInt32(GetValue("BuildWidth")); else return 0; }
            set { SetValue("BuildWidth", value.ToString()); }
        }

        public int UnitWidth
        {
            get { if (GetValue("UnitWidth") != null && GetValue("UnitWidth") != "") return Convert.ToInt32(GetValue("UnitWidth")); else return 0; }
            set { SetValue("UnitWidth", value.ToString()); }
        }

        /// <summary>
        /// A width stored as text beyond the Int32 range, such as "99999999999", makes
        /// Convert.ToInt32 throw OverflowException.
        /// </summary>
        public int FloorWidth
        {
            get { if (GetValue("FloorWidth") != null && GetValue("FloorWidth") != "") return Convert.ToInt32(GetValue("FloorWidth")); else return 0; }
            set { SetValue("FloorWidth", value.ToString()); }
        }

        public int RoomWidth
        {
            get { if (GetValue("RoomWidth") != null && GetValue("RoomWidth") != "") return Convert.ToInt32(GetValue("RoomWidth")); else return 0; }
            set { SetValue("RoomWidth", value.ToString()); }
        }

        /// <summary>
        /// BuildSNumCode is text, so leading zeros such as "001" survive, unlike in the int width
        /// beside it.
        /// </summary>
        public string BuildSNumCode
        {
            get { if (GetValue("BuildSNumCode") != null && GetValue("BuildSNumCode") != "") return GetValue("BuildSNumCode"); else return null; }
            set { SetValue("BuildSNumCode", value); }
        }

        public string UnitSNumCode
        {
            get { if (GetValue("UnitSNumCode") != null && GetValue("UnitSNumCode") != "") return GetValue("UnitSNumCode"); else return null; }
            set { SetValue("UnitSNumCode", value); }
        }

        public string FloorSNumCode
        {
            get { if (GetValue("FloorSNumCode") != null && GetValue("FloorSNumCode") != "") return GetValue("FloorSNumCode"); else return null; }
            set { SetValue("FloorSNumCode", value); }
        }

        /// <summary>
        /// Each of the four SNumCode keys shares a prefix with one width, but nothing here checks
        /// that a code agrees with its width.
        /// </summary>
        public string RoomSNumCode
        {
            get { if (GetValue("RoomSNumCode") != null && GetValue("RoomSNumCode") != "") return GetValue("RoomSNumCode"); else return null; }
            set { SetValue("RoomSNumCode", value); }
        }
    }
}
