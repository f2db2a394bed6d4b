/*
 * Maps one stored record onto typed properties backed by named strings in ExtensibleObjectBase.
 * CommID, LocationNum and IsDelete are ints, LocationID and RegionalID are longs, and the other
 * properties are text. Getters give 0 or null for a null or empty stored string and parse it
 * otherwise. Setters store the string form, and the serialization constructor uses the base
 * Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentLocation : ExtensibleObjectBase
    {
        public TbHSPRIncidentLocation()
        {
        }

        public TbHSPRIncidentLocation(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long LocationID
        {
            get { if (GetValue("LocationID") != null && GetValue("LocationID") != "") return Convert.ToInt64(GetValue("LocationID")); else return 0; }
            set { SetValue("LocationID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string LocationName
        {
            get { if (GetValue("LocationName") != null && GetValue("LocationName") != "") return GetValue("LocationName"); else return null; }
            set { SetValue("LocationName", value); }
        }

        public int LocationNum
        {
            // LocationNum is parsed as an int, so a stored "15" reads as 15, while a value beyond
            // Int32 throws an OverflowException even though the ID properties are parsed as longs.
            get { if (GetValue("LocationNum") != null && GetValue("LocationNum") != "") return Convert.ToInt32(GetValue("LocationNum")); else return 0; }
            set { SetValue("LocationNum", value.ToString()); }
        }

        public long RegionalID
        {
            // An unset RegionalID reads as 0, so a caller cannot tell it apart from a stored 0.
            get { if (GetValue("RegionalID") != null && GetValue("RegionalID") != "") return Convert.ToInt64(GetValue("RegionalID")); else return 0; }
            set { SetValue("RegionalID", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
