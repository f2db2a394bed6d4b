/*
 * Wraps one household interests record's named string fields as typed properties. HouseholdID, IID
 * and CommID parse as longs and read 0 when null or empty, while HouseholdInterests and SQLEx
 * return their text or null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRHouseholdInterests : ExtensibleObjectBase
    {
        public TbHSPRHouseholdInterests()
        {
        }

        public TbHSPRHouseholdInterests(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long HouseholdID
        {
            get { if (GetValue("HouseholdID") != null && GetValue("HouseholdID") != "") return Convert.ToInt64(GetValue("HouseholdID")); else return 0; }
            set { SetValue("HouseholdID", value.ToString()); }
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public long CommID
        {
            // CommID is a long here, unlike the int CommID of the other record types, so a stored
            // "3000000000" parses instead of throwing OverflowException. Copying it into an int
            // CommID needs an explicit narrowing cast.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string HouseholdInterests
        {
            get { if (GetValue("HouseholdInterests") != null && GetValue("HouseholdInterests") != "") return GetValue("HouseholdInterests"); else return null; }
            set { SetValue("HouseholdInterests", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
