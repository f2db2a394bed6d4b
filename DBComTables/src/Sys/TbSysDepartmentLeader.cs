/*
 * Exposes a department-leader record through properties that read and write text in the inherited
 * key/value store. Only InfoId is converted, with Convert.ToInt32, and it reads 0 when nothing is
 * stored. The string properties read null for null or empty text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysDepartmentLeader : ExtensibleObjectBase
    {
        public TbSysDepartmentLeader()
        {
        }

        /// <summary>
        /// Refills the store from serialized data via the inherited Deserialize.
        /// </summary>
        public TbSysDepartmentLeader(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// The key is spelled "InfoId" with a lowercase d, unlike "InfoID" in the other records.
        /// Getter and setter must use the identical key string, or they read and write different
        /// entries.
        /// </summary>
        public int InfoId
        {
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public string DepCode
        {
            get { if (GetValue("DepCode") != null && GetValue("DepCode") != "") return GetValue("DepCode"); else return null; }
            set { SetValue("DepCode", value); }
        }

        public string OprLevelCode
        {
            get { if (GetValue("OprLevelCode") != null && GetValue("OprLevelCode") != "") return GetValue("OprLevelCode"); else return null; }
            set { SetValue("OprLevelCode", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
