/*
 * Keeps one change-type record as text values in ExtensibleObjectBase, read and written through
 * GetValue and SetValue under keys equal to the property names. ID and ChangeIsARR are stored as
 * the decimal text of an int and parsed back with Convert.ToInt32, reading 0 when the value is
 * missing or empty. The string properties turn an empty stored value into null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelChangeType : ExtensibleObjectBase
    {
        public TbPersonnelChangeType()
        {
        }

        /// <summary>
        /// Serialization constructor: the key-value data comes back through the base Deserialize,
        /// so no property setter runs while the object is rebuilt.
        /// </summary>
        public TbPersonnelChangeType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int ID
        {
            // A missing or "" ID reads as 0, the same as a stored "0", so 0 cannot separate an
            // unset ID from a real one. Text such as "1x" makes Convert.ToInt32 throw
            // FormatException on every read.
            get { if (GetValue("ID") != null && GetValue("ID") != "") return Convert.ToInt32(GetValue("ID")); else return 0; }
            set { SetValue("ID", value.ToString()); }
        }

        public string ChangeTypeName
        {
            get { if (GetValue("ChangeTypeName") != null && GetValue("ChangeTypeName") != "") return GetValue("ChangeTypeName"); else return null; }
            set { SetValue("ChangeTypeName", value); }
        }

        public string ChangeTypeCode
        {
            get { if (GetValue("ChangeTypeCode") != null && GetValue("ChangeTypeCode") != "") return GetValue("ChangeTypeCode"); else return null; }
            set { SetValue("ChangeTypeCode", value); }
        }

        public int ChangeIsARR
        {
            get { if (GetValue("ChangeIsARR") != null && GetValue("ChangeIsARR") != "") return Convert.ToInt32(GetValue("ChangeIsARR")); else return 0; }
            set { SetValue("ChangeIsARR", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
