/*
 * Keeps one contract type record, made up of a code, a name and two integer flags, in the keyed
 * value store of ExtensibleObjectBase through properties named like their entries. Missing or
 * empty entries read as 0 for integers and null for text. Other integer text is parsed on each
 * read and may throw FormatException or OverflowException.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRContractType : ExtensibleObjectBase
    {
        public TbHSPRContractType()
        {
        }

        public TbHSPRContractType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string ContTypeCode
        {
            // ContTypeCode is text, so leading zeros or letters survive a round trip unchanged.
            get { if (GetValue("ContTypeCode") != null && GetValue("ContTypeCode") != "") return GetValue("ContTypeCode"); else return null; }
            set { SetValue("ContTypeCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public int IsDelete
        {
            // IsDelete is only a stored integer: setting it removes nothing, and an unset entry
            // reads as 0.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public int IsProcess
        {
            get { if (GetValue("IsProcess") != null && GetValue("IsProcess") != "") return Convert.ToInt32(GetValue("IsProcess")); else return 0; }
            set { SetValue("IsProcess", value.ToString()); }
        }

        public string ContTypeName
        {
            get { if (GetValue("ContTypeName") != null && GetValue("ContTypeName") != "") return GetValue("ContTypeName"); else return null; }
            set { SetValue("ContTypeName", value); }
        }
    }
}
