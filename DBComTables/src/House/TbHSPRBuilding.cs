/*
 * Exposes building fields, kept as named string entries in ExtensibleObjectBase, through typed
 * properties. One Int64 and nine Int32 properties parse the entry with Convert and yield 0 when it
 * is null or empty. String properties yield null in that case, except BuildName, which yields an
 * empty string. Setters write numbers with ToString and strings as given.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRBuilding : ExtensibleObjectBase
    {
        public TbHSPRBuilding()
        {
        }

        /// <summary>
        /// Restoration from serialized data is left wholly to the base Deserialize.
        /// </summary>
        public TbHSPRBuilding(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long BuildID
        {
            // BuildID is parsed as Int64 while CommID below uses Int32, so "3000000000" is valid
            // here but would throw OverflowException as a CommID.
            get { if (GetValue("BuildID") != null && GetValue("BuildID") != "") return Convert.ToInt64(GetValue("BuildID")); else return 0; }
            set { SetValue("BuildID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public int BuildSNum
        {
            // A whitespace-only entry is not treated as empty: "  " reaches Convert.ToInt32 and
            // throws FormatException.
            get { if (GetValue("BuildSNum") != null && GetValue("BuildSNum") != "") return Convert.ToInt32(GetValue("BuildSNum")); else return 0; }
            set { SetValue("BuildSNum", value.ToString()); }
        }

        public string BasicsID
        {
            // BasicsID is text although its name ends in ID, so "007" keeps its leading zeros.
            get { if (GetValue("BasicsID") != null && GetValue("BasicsID") != "") return GetValue("BasicsID"); else return null; }
            set { SetValue("BasicsID", value); }
        }

        public string BuildName
        {
            // Unlike the other string properties, a missing or empty BuildName reads as "" rather
            // than null. Callers can concatenate or measure it without a null check, and a test of
            // BuildName against null is never true.
            get { if (GetValue("BuildName") != null && GetValue("BuildName") != "") return GetValue("BuildName"); else return ""; }
            set { SetValue("BuildName", value); }
        }

        public string BuildSign
        {
            get { if (GetValue("BuildSign") != null && GetValue("BuildSign") != "") return GetValue("BuildSign"); else return null; }
            set { SetValue("BuildSign", value); }
        }

        public string BuildType
        {
            get { if (GetValue("BuildType") != null && GetValue("BuildType") != "") return GetValue("BuildType"); else return null; }
            set { SetValue("BuildType", value); }
        }

        public string BuildUses
        {
            get { if (GetValue("BuildUses") != null && GetValue("BuildUses") != "") return GetValue("BuildUses"); else return null; }
            set { SetValue("BuildUses", value); }
        }

        public string PropertyRights
        {
            get { if (GetValue("PropertyRights") != null && GetValue("PropertyRights") != "") return GetValue("PropertyRights"); else return null; }
            set { SetValue("PropertyRights", value); }
        }

        public string PropertyUses
        {
            get { if (GetValue("PropertyUses") != null && GetValue("PropertyUses") != "") return GetValue("PropertyUses"); else return null; }
            set { SetValue("PropertyUses", value); }
        }

        public string BuildHeight
        {
            // BuildHeight is stored and returned as text with no numeric conversion, so a value
            // such as "12.5" is not checked.
            get { if (GetValue("BuildHeight") != null && GetValue("BuildHeight") != "") return GetValue("BuildHeight"); else return null; }
            set { SetValue("BuildHeight", value); }
        }

        public int FloorsNum
        {
            // Each count property reads its own entry, and no property here derives from or checks
            // another.
            get { if (GetValue("FloorsNum") != null && GetValue("FloorsNum") != "") return Convert.ToInt32(GetValue("FloorsNum")); else return 0; }
            set { SetValue("FloorsNum", value.ToString()); }
        }

        public int UnitNum
        {
            get { if (GetValue("UnitNum") != null && GetValue("UnitNum") != "") return Convert.ToInt32(GetValue("UnitNum")); else return 0; }
            set { SetValue("UnitNum", value.ToString()); }
        }

        public int HouseholdsNum
        {
            get { if (GetValue("HouseholdsNum") != null && GetValue("HouseholdsNum") != "") return Convert.ToInt32(GetValue("HouseholdsNum")); else return 0; }
            set { SetValue("HouseholdsNum", value.ToString()); }
        }

        public int UnderFloorsNum
        {
            // Negative text such as "-2" parses to -2, and no range check is applied to this or
            // any other count.
            get { if (GetValue("UnderFloorsNum") != null && GetValue("UnderFloorsNum") != "") return Convert.ToInt32(GetValue("UnderFloorsNum")); else return 0; }
            set { SetValue("UnderFloorsNum", value.ToString()); }
        }

        public string NamingPatterns
        {
            get { if (GetValue("NamingPatterns") != null && GetValue("NamingPatterns") != "") return GetValue("NamingPatterns"); else return null; }
            set { SetValue("NamingPatterns", value); }
        }

        public int PerFloorNum
        {
            get { if (GetValue("PerFloorNum") != null && GetValue("PerFloorNum") != "") return Convert.ToInt32(GetValue("PerFloorNum")); else return 0; }
            set { SetValue("PerFloorNum", value.ToString()); }
        }

        public int RegionSNum
        {
            get { if (GetValue("RegionSNum") != null && GetValue("RegionSNum") != "") return Convert.ToInt32(GetValue("RegionSNum")); else return 0; }
            set { SetValue("RegionSNum", value.ToString()); }
        }

        public int IsDelete
        {
            // IsDelete is an Int32, not a bool. An entry of "1" reads as 1, an empty one as 0, and
            // any other integer passes through unchanged.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string ConstUnitName
        {
            get { if (GetValue("ConstUnitName") != null && GetValue("ConstUnitName") != "") return GetValue("ConstUnitName"); else return null; }
            set { SetValue("ConstUnitName", value); }
        }
    }
}
