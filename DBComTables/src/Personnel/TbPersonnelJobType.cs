/*
 * Exposes one row of JobTypeCode, a long IID, OrganCode, JobTypeName, JobTypeNo and SQLEx as
 * properties that read and write text under matching keys in the inherited store. IID is the only
 * numeric value; the rest are strings returned as null when blank.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelJobType : ExtensibleObjectBase
    {
        public TbPersonnelJobType()
        {
        }

        public TbPersonnelJobType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string JobTypeCode
        {
            // JobTypeCode and IID are separate keys, and neither one is derived from the other.
            get { if (GetValue("JobTypeCode") != null && GetValue("JobTypeCode") != "") return GetValue("JobTypeCode"); else return null; }
            set { SetValue("JobTypeCode", value); }
        }

        public long IID
        {
            // A missing or empty IID reads as 0, and non-numeric stored text throws
            // FormatException from Convert.ToInt64.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string JobTypeName
        {
            get { if (GetValue("JobTypeName") != null && GetValue("JobTypeName") != "") return GetValue("JobTypeName"); else return null; }
            set { SetValue("JobTypeName", value); }
        }

        public string JobTypeNo
        {
            // JobTypeNo is kept as text, so leading zeros, as in "007", are preserved instead of
            // being lost to number parsing.
            get { if (GetValue("JobTypeNo") != null && GetValue("JobTypeNo") != "") return GetValue("JobTypeNo"); else return null; }
            set { SetValue("JobTypeNo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
