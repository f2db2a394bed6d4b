/*
 * Stores the settings for one advance-maturity record, the community, advance type, number of days
 * and a SQLEx filter, as string entries in ExtensibleObjectBase. Integer properties are written
 * with ToString() and read back with Convert.ToInt32. An absent or empty entry reads as 0, and an
 * empty SQLEx reads as null. The serialization constructor restores the entries through
 * Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRAdvanceMaturity : ExtensibleObjectBase
    {
        public TbHSPRAdvanceMaturity()
        {
        }

        public TbHSPRAdvanceMaturity(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int AdvanceID
        {
            get { if (GetValue("AdvanceID") != null && GetValue("AdvanceID") != "") return Convert.ToInt32(GetValue("AdvanceID")); else return 0; }
            set { SetValue("AdvanceID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public int AdvanceType
        {
            get { if (GetValue("AdvanceType") != null && GetValue("AdvanceType") != "") return Convert.ToInt32(GetValue("AdvanceType")); else return 0; }
            set { SetValue("AdvanceType", value.ToString()); }
        }

        public int AdvanceDay
        {
            // AdvanceDay is parsed with no range check, so negative or zero day counts pass
            // through unchanged.
            get { if (GetValue("AdvanceDay") != null && GetValue("AdvanceDay") != "") return Convert.ToInt32(GetValue("AdvanceDay")); else return 0; }
            set { SetValue("AdvanceDay", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
