/*
 * Maps one record onto typed properties over the keyed text store inherited from
 * ExtensibleObjectBase, using GetValue in getters and SetValue in setters with the property name
 * as key. The four code properties pass text through, returning null for null or empty; IsDelete
 * parses with Convert.ToInt32 and falls back to 0.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Incident
{
    [Serializable]
    public class TbIncidentReasonRole : ExtensibleObjectBase
    {
        public TbIncidentReasonRole()
        {
        }

        public TbIncidentReasonRole(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Null in means null out: a null or empty code is never returned as "".
        /// </summary>
        public string ReasonCode
        {
            get { if (GetValue("ReasonCode") != null && GetValue("ReasonCode") != "") return GetValue("ReasonCode"); else return null; }
            set { SetValue("ReasonCode", value); }
        }

        public string DealCode
        {
            get { if (GetValue("DealCode") != null && GetValue("DealCode") != "") return GetValue("DealCode"); else return null; }
            set { SetValue("DealCode", value); }
        }

        public string TypeCode
        {
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public string RoleCode
        {
            get { if (GetValue("RoleCode") != null && GetValue("RoleCode") != "") return GetValue("RoleCode"); else return null; }
            set { SetValue("RoleCode", value); }
        }

        /// <summary>
        /// Setting IsDelete to 1 stores "1" and reads back 1; a stored "" or a never-set key reads
        /// as 0, and non-numeric text throws FormatException.
        /// </summary>
        public int IsDelete
        {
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
