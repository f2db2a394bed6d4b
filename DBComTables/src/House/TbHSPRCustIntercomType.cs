/*
 * Exposes six entries of an ExtensibleObjectBase store. Two Int64 properties and one Int32
 * property parse text and give 0 when it is null or empty, and three string properties return null
 * in that case.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRCustIntercomType : ExtensibleObjectBase
    {
        public TbHSPRCustIntercomType()
        {
        }

        public TbHSPRCustIntercomType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IntercomTypeID
        {
            // Setting 0 writes "0", which is non-empty and parses back to 0, the same result an
            // unset entry gives.
            get { if (GetValue("IntercomTypeID") != null && GetValue("IntercomTypeID") != "") return Convert.ToInt64(GetValue("IntercomTypeID")); else return 0; }
            set { SetValue("IntercomTypeID", value.ToString()); }
        }

        public long CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string IntercomTypeName
        {
            get { if (GetValue("IntercomTypeName") != null && GetValue("IntercomTypeName") != "") return GetValue("IntercomTypeName"); else return null; }
            set { SetValue("IntercomTypeName", value); }
        }

        public string IntercomTypeNum
        {
            // IntercomTypeNum is text despite its name, so "01" and "1" stay distinct values.
            get { if (GetValue("IntercomTypeNum") != null && GetValue("IntercomTypeNum") != "") return GetValue("IntercomTypeNum"); else return null; }
            set { SetValue("IntercomTypeNum", value); }
        }

        public int IsDelete
        {
            // Values beyond Int32 range, such as "2147483648", make Convert.ToInt32 throw
            // OverflowException.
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
