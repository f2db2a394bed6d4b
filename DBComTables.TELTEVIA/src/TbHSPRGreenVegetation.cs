/*
 * Holds one vegetation record in the base-class keyed string store, exposing two IDs and an
 * IsDelete flag as ints or longs and the descriptive fields as text. Getters treat null or an
 * empty string as absent and return 0 or null. Setters write numbers as ToString text and strings
 * as given. The IsDelete flag is an ordinary int, so an unset flag and a stored 0 read the same.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRGreenVegetation : ExtensibleObjectBase
    {
        public TbHSPRGreenVegetation()
        {
        }

        public TbHSPRGreenVegetation(SerializationInfo info, StreamingContext context)
        {
            // Rebuilds the stored values by passing the serialized data to the base Deserialize.
            Deserialize(info, context);
        }

        public long VegeID
        {
            // Setting VegeID = 42 stores "42", and reading parses it back to 42; an unset key
            // reads as 0, so 0 cannot be told apart from no ID.
            get { if (GetValue("VegeID") != null && GetValue("VegeID") != "") return Convert.ToInt64(GetValue("VegeID")); else return 0; }
            set { SetValue("VegeID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string VegeName
        {
            get { if (GetValue("VegeName") != null && GetValue("VegeName") != "") return GetValue("VegeName"); else return null; }
            set { SetValue("VegeName", value); }
        }

        public string VegeType
        {
            get { if (GetValue("VegeType") != null && GetValue("VegeType") != "") return GetValue("VegeType"); else return null; }
            set { SetValue("VegeType", value); }
        }

        public string unitage
        {
            // The key is the lower-case literal "unitage", spelled differently in style from the
            // other keys; both accessors use this exact string, so a rename must change both.
            get { if (GetValue("unitage") != null && GetValue("unitage") != "") return GetValue("unitage"); else return null; }
            set { SetValue("unitage", value); }
        }

        public string VegeHabit
        {
            get { if (GetValue("VegeHabit") != null && GetValue("VegeHabit") != "") return GetValue("VegeHabit"); else return null; }
            set { SetValue("VegeHabit", value); }
        }

        public string VegeChar
        {
            get { if (GetValue("VegeChar") != null && GetValue("VegeChar") != "") return GetValue("VegeChar"); else return null; }
            set { SetValue("VegeChar", value); }
        }

        public string VegeMemo
        {
            get { if (GetValue("VegeMemo") != null && GetValue("VegeMemo") != "") return GetValue("VegeMemo"); else return null; }
            set { SetValue("VegeMemo", value); }
        }

        public int IsDelete
        {
            // Parsed with Convert.ToInt32, so a stored "true" throws FormatException; setting 1
            // stores "1" and reads back as 1.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
