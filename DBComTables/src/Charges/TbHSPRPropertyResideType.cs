/*
 * Wraps a record with an integer ResideType, a ResideName string and an SQLEx string over the
 * inherited string store. Getters convert the stored text and return 0 or null when it is missing
 * or empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRPropertyResideType : ExtensibleObjectBase
    {
        public TbHSPRPropertyResideType()
        {
        }

        public TbHSPRPropertyResideType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int ResideType
        {
            // ResideType text that is not an integer, such as "A", makes Convert.ToInt32 throw
            // FormatException rather than returning 0.
            get { if (GetValue("ResideType") != null && GetValue("ResideType") != "") return Convert.ToInt32(GetValue("ResideType")); else return 0; }
            set { SetValue("ResideType", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string ResideName
        {
            get { if (GetValue("ResideName") != null && GetValue("ResideName") != "") return GetValue("ResideName"); else return null; }
            set { SetValue("ResideName", value); }
        }
    }
}
