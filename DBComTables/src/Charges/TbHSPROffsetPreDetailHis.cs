/*
 * Keeps a small record's values as strings through ExtensibleObjectBase's GetValue and SetValue:
 * two long identifiers, an int, a user code, a date string and SQLEx. Null or empty entries read
 * as 0 or null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPROffsetPreDetailHis : ExtensibleObjectBase
    {
        public TbHSPROffsetPreDetailHis()
        {
        }

        public TbHSPROffsetPreDetailHis(SerializationInfo info, StreamingContext context)
        {
            // Values come back from serialized data through the base Deserialize.
            Deserialize(info, context);
        }

        public long IIID
        {
            // IIID and IID use different key strings, and either one reads 0 until something is
            // written under it.
            get { if (GetValue("IIID") != null && GetValue("IIID") != "") return Convert.ToInt64(GetValue("IIID")); else return 0; }
            set { SetValue("IIID", value.ToString()); }
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string RevocationDate
        {
            // RevocationDate holds whatever text is set, nothing here checks that it is a date,
            // and "" reads back as null.
            get { if (GetValue("RevocationDate") != null && GetValue("RevocationDate") != "") return GetValue("RevocationDate"); else return null; }
            set { SetValue("RevocationDate", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
