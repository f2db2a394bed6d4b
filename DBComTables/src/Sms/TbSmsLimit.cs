/*
 * Holds a record over ExtensibleObjectBase with an Int64 IID, text OrganCode, integer CommID and
 * Counts, and StartDate and EndDate as plain strings, each under the base entry of the same name.
 * Text reads fold null and empty into null, and integer reads fold them into 0. Any other stored
 * number is parsed with Convert and throws if it is not numeric.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sms
{
    [Serializable]
    public class TbSmsLimit : ExtensibleObjectBase
    {
        public TbSmsLimit()
        {
        }

        public TbSmsLimit(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// StartDate and EndDate are neither parsed nor compared here, so nothing in the class
        /// stops EndDate from preceding StartDate.
        /// </summary>
        public string StartDate
        {
            get { if (GetValue("StartDate") != null && GetValue("StartDate") != "") return GetValue("StartDate"); else return null; }
            set { SetValue("StartDate", value); }
        }

        public string EndDate
        {
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        /// <summary>
        /// Counts reads 0 when unset, the same as an explicit 0, so callers cannot tell the two
        /// apart through this property.
        /// </summary>
        public int Counts
        {
            get { if (GetValue("Counts") != null && GetValue("Counts") != "") return Convert.ToInt32(GetValue("Counts")); else return 0; }
            set { SetValue("Counts", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
