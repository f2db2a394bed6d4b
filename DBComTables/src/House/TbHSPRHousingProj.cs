/*
 * Gives typed access to a record held in the ExtensibleObjectBase value store, with each value
 * keyed by its property name. Getters map missing or empty values to 0 or null. Setters store the
 * text form of the value.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRHousingProj : ExtensibleObjectBase
    {
        public TbHSPRHousingProj()
        {
        }

        /// <summary>
        /// Hands the serialized data to the base Deserialize, which fills the value store that
        /// every property here reads.
        /// </summary>
        public TbHSPRHousingProj(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // CommID parses as an int, so stored text above 2147483647 makes Convert.ToInt32 throw
            // OverflowException. ProjID below parses as a long instead.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            // Setting 0 stores "0", which reads back as 0, the same result as a field that was
            // never set.
            set { SetValue("CommID", value.ToString()); }
        }

        public long ProjID
        {
            get { if (GetValue("ProjID") != null && GetValue("ProjID") != "") return Convert.ToInt64(GetValue("ProjID")); else return 0; }
            set { SetValue("ProjID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string HS_Projects
        {
            get { if (GetValue("HS_Projects") != null && GetValue("HS_Projects") != "") return GetValue("HS_Projects"); else return null; }
            set { SetValue("HS_Projects", value); }
        }

        public string HS_Standards
        {
            get { if (GetValue("HS_Standards") != null && GetValue("HS_Standards") != "") return GetValue("HS_Standards"); else return null; }
            set { SetValue("HS_Standards", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }
    }
}
