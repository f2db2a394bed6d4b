/*
 * Maps one record onto typed properties backed by the inherited string-keyed store, with GetValue
 * for reads and SetValue for writes under keys equal to the property names. Empty or missing text
 * reads as null. The int CommID reads as 0 when empty and otherwise comes from Convert.ToInt32.
 * Deserialization refills the same store through the base class.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.ProHandover
{
    [Serializable]
    public class TbHSPRHandoverType : ExtensibleObjectBase
    {
        public TbHSPRHandoverType()
        {
        }

        public TbHSPRHandoverType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // CommID is parsed as a 32-bit int: "7" gives 7, "" gives 0, and anything above
            // 2147483647 throws OverflowException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string HandTypeCode
        {
            get { if (GetValue("HandTypeCode") != null && GetValue("HandTypeCode") != "") return GetValue("HandTypeCode"); else return null; }
            set { SetValue("HandTypeCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string HandTypeName
        {
            get { if (GetValue("HandTypeName") != null && GetValue("HandTypeName") != "") return GetValue("HandTypeName"); else return null; }
            set { SetValue("HandTypeName", value); }
        }
    }
}
