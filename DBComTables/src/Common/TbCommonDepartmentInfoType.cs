/*
 * Wraps three text values from ExtensibleObjectBase, TypeCode, TypeName and DepCode, plus SQLEx,
 * behind typed properties. Each reads its own key and returns null when the stored text is null or
 * empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Common
{
    [Serializable]
    public class TbCommonDepartmentInfoType : ExtensibleObjectBase
    {
        public TbCommonDepartmentInfoType()
        {
        }

        /// <summary>
        /// Restores the stored values from serialized data through the base's Deserialize.
        /// </summary>
        public TbCommonDepartmentInfoType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string TypeCode
        {
            // Setting "" and then reading gives null, not "".
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public string TypeName
        {
            get { if (GetValue("TypeName") != null && GetValue("TypeName") != "") return GetValue("TypeName"); else return null; }
            set { SetValue("TypeName", value); }
        }

        public string DepCode
        {
            get { if (GetValue("DepCode") != null && GetValue("DepCode") != "") return GetValue("DepCode"); else return null; }
            set { SetValue("DepCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            // Holds SQLEx as text under the key "SQLEx", with the same empty-to-null read rule.
            set { SetValue("SQLEx", value); }
        }
    }
}
