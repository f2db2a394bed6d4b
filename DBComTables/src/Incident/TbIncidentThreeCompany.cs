/*
 * Keeps one record as text values in the ExtensibleObjectBase store, accessed by key through
 * GetValue and SetValue. Code, Name and SQLEx read null when their text is null or "". CommID is
 * parsed as a long and IsDelete as an int, and both read 0 when empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Incident
{
    [Serializable]
    public class TbIncidentThreeCompany : ExtensibleObjectBase
    {
        public TbIncidentThreeCompany()
        {
        }

        public TbIncidentThreeCompany(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string ThreeCompanyCode
        {
            get { if (GetValue("ThreeCompanyCode") != null && GetValue("ThreeCompanyCode") != "") return GetValue("ThreeCompanyCode"); else return null; }
            set { SetValue("ThreeCompanyCode", value); }
        }

        /// <summary>
        /// CommID is stored as text and parsed with Convert.ToInt64. A value of 3000000000
        /// round-trips here, though it would overflow the int CommID of the JDEVoucher classes.
        /// </summary>
        public long CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string Name
        {
            get { if (GetValue("Name") != null && GetValue("Name") != "") return GetValue("Name"); else return null; }
            set { SetValue("Name", value); }
        }

        /// <summary>
        /// IsDelete writes value.ToString(), so 1 is stored as "1". Text that is not a whole number
        /// makes Convert.ToInt32 throw.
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
