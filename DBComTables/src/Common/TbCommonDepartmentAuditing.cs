/*
 * Maps one record onto ExtensibleObjectBase's named string values, with a long IID, an int
 * DepOrderId and three text fields. Getters convert the stored text on each read, and setters
 * write it back under the property's name.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Common
{
    [Serializable]
    public class TbCommonDepartmentAuditing : ExtensibleObjectBase
    {
        public TbCommonDepartmentAuditing()
        {
        }

        /// <summary>
        /// Used when restoring a serialized instance; all stored values come from the base's
        /// Deserialize.
        /// </summary>
        public TbCommonDepartmentAuditing(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // Reads with Convert.ToInt64, so "3000000000" reads back, where an int IID would
            // throw. A missing or empty value reads as 0.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string DepCode
        {
            get { if (GetValue("DepCode") != null && GetValue("DepCode") != "") return GetValue("DepCode"); else return null; }
            set { SetValue("DepCode", value); }
        }

        public int DepOrderId
        {
            // A stored 0 and an unset value both read as 0, so callers cannot tell them apart from
            // this property.
            get { if (GetValue("DepOrderId") != null && GetValue("DepOrderId") != "") return Convert.ToInt32(GetValue("DepOrderId")); else return 0; }
            set { SetValue("DepOrderId", value.ToString()); }
        }

        public string Assessor
        {
            get { if (GetValue("Assessor") != null && GetValue("Assessor") != "") return GetValue("Assessor"); else return null; }
            // Returns null for both an unset and an empty value; any other text is returned as
            // stored.
            set { SetValue("Assessor", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
