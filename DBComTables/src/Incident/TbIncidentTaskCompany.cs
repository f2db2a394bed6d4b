/*
 * Maps one record carrying a task code and a company code onto typed properties over the inherited
 * keyed text store. Getters read through GetValue and setters write through SetValue, keyed by
 * property name. Text values return null when null or empty; IsDelete parses with Convert.ToInt32
 * and gives 0 when missing.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Incident
{
    [Serializable]
    public class TbIncidentTaskCompany : ExtensibleObjectBase
    {
        public TbIncidentTaskCompany()
        {
        }

        public TbIncidentTaskCompany(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string TaskCompanyCode
        {
            get { if (GetValue("TaskCompanyCode") != null && GetValue("TaskCompanyCode") != "") return GetValue("TaskCompanyCode"); else return null; }
            set { SetValue("TaskCompanyCode", value); }
        }

        public string TaskCode
        {
            get { if (GetValue("TaskCode") != null && GetValue("TaskCode") != "") return GetValue("TaskCode"); else return null; }
            set { SetValue("TaskCode", value); }
        }

        public string CompanyCode
        {
            get { if (GetValue("CompanyCode") != null && GetValue("CompanyCode") != "") return GetValue("CompanyCode"); else return null; }
            set { SetValue("CompanyCode", value); }
        }

        public string Type
        {
            get { if (GetValue("Type") != null && GetValue("Type") != "") return GetValue("Type"); else return null; }
            set { SetValue("Type", value); }
        }

        /// <summary>
        /// A value such as "1" reads as 1, but "true" is not numeric text and makes Convert.ToInt32
        /// throw FormatException, so the flag has to be written through this int setter or as
        /// digits.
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
