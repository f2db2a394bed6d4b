/*
 * Holds one information type with text Type, TypeCode, OrganCode and TypeName, all kept in the
 * base class. Each getter returns null when its entry is missing or empty and the stored string
 * otherwise. Setters store the given string.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Common
{
    [Serializable]
    public class TbCommonCommonInfoType : ExtensibleObjectBase
    {
        public TbCommonCommonInfoType()
        {
        }

        public TbCommonCommonInfoType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Type and TypeCode are separate keys, matching the two fields in the information record.
        /// </summary>
        public string Type
        {
            get { if (GetValue("Type") != null && GetValue("Type") != "") return GetValue("Type"); else return null; }
            set { SetValue("Type", value); }
        }

        public string TypeCode
        {
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public string OrganCode
        {
            // Returned as stored text; no lookup or check is made against other records.
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string TypeName
        {
            get { if (GetValue("TypeName") != null && GetValue("TypeName") != "") return GetValue("TypeName"); else return null; }
            set { SetValue("TypeName", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
