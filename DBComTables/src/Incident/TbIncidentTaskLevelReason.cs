/*
 * Maps one record carrying RdCode, TaskCode and ReasonCode onto typed properties over the
 * inherited keyed text store. Getters use GetValue and setters use SetValue with the property name
 * as key. Text values come back null when null or empty. TaskHours and IsDelete are parsed with
 * Convert.ToInt32 and read as 0 when missing.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Incident
{
    [Serializable]
    public class TbIncidentTaskLevelReason : ExtensibleObjectBase
    {
        public TbIncidentTaskLevelReason()
        {
        }

        public TbIncidentTaskLevelReason(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string RdCode
        {
            get { if (GetValue("RdCode") != null && GetValue("RdCode") != "") return GetValue("RdCode"); else return null; }
            set { SetValue("RdCode", value); }
        }

        public string TaskCode
        {
            get { if (GetValue("TaskCode") != null && GetValue("TaskCode") != "") return GetValue("TaskCode"); else return null; }
            set { SetValue("TaskCode", value); }
        }

        /// <summary>
        /// TaskHours reads "24" as 24 and a missing or empty value as 0; fractional text such as
        /// "1.5" throws FormatException from Convert.ToInt32, so only whole numbers can be stored
        /// and read back.
        /// </summary>
        public int TaskHours
        {
            get { if (GetValue("TaskHours") != null && GetValue("TaskHours") != "") return Convert.ToInt32(GetValue("TaskHours")); else return 0; }
            set { SetValue("TaskHours", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string ReasonCode
        {
            get { if (GetValue("ReasonCode") != null && GetValue("ReasonCode") != "") return GetValue("ReasonCode"); else return null; }
            set { SetValue("ReasonCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
