/*
 * Holds one record as named string values in the ExtensibleObjectBase store, and each typed
 * property reads and writes a single key through GetValue and SetValue. Text properties return
 * null when the stored value is null or empty. IsDelete is parsed as an int on read and written
 * back as its ToString text. The SerializationInfo constructor passes its arguments to the base
 * Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Management
{
    [Serializable]
    public class TbManagementType : ExtensibleObjectBase
    {
        public TbManagementType()
        {
        }

        public TbManagementType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string SQLEx
        {
            // Empty and null read the same way, so assigning "" here later reads back as null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string Code
        {
            get { if (GetValue("Code") != null && GetValue("Code") != "") return GetValue("Code"); else return null; }
            set { SetValue("Code", value); }
        }

        public string SortCode
        {
            get { if (GetValue("SortCode") != null && GetValue("SortCode") != "") return GetValue("SortCode"); else return null; }
            set { SetValue("SortCode", value); }
        }

        public string TypeName
        {
            get { if (GetValue("TypeName") != null && GetValue("TypeName") != "") return GetValue("TypeName"); else return null; }
            set { SetValue("TypeName", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string Sort
        {
            get { if (GetValue("Sort") != null && GetValue("Sort") != "") return GetValue("Sort"); else return null; }
            set { SetValue("Sort", value); }
        }

        public string TypeCode
        {
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public int IsDelete
        {
            // Convert.ToInt32 parses the stored text, so "1" gives 1 and non-numeric text throws a
            // FormatException; an absent or empty entry yields 0, the same as a stored "0".
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
