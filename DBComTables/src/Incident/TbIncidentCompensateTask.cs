/*
 * Links a compensation record to a task through typed properties over the base class's named text
 * store. All fields are text apart from IsDelete, which is an int, and "" reads back as null for
 * text and 0 for the int.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Incident
{
    [Serializable]
    public class TbIncidentCompensateTask : ExtensibleObjectBase
    {
        public TbIncidentCompensateTask()
        {
        }

        /// <summary>
        /// Rebuilds the link during deserialization through the inherited Deserialize.
        /// </summary>
        public TbIncidentCompensateTask(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string RdCode
        {
            // RdCode, CompensateCode and TaskCode are all stored and returned as text with no
            // parsing.
            get { if (GetValue("RdCode") != null && GetValue("RdCode") != "") return GetValue("RdCode"); else return null; }
            set { SetValue("RdCode", value); }
        }

        public string CompensateCode
        {
            get { if (GetValue("CompensateCode") != null && GetValue("CompensateCode") != "") return GetValue("CompensateCode"); else return null; }
            set { SetValue("CompensateCode", value); }
        }

        public string TaskCode
        {
            get { if (GetValue("TaskCode") != null && GetValue("TaskCode") != "") return GetValue("TaskCode"); else return null; }
            set { SetValue("TaskCode", value); }
        }

        public int IsDelete
        {
            // Stored as the int's text, so any int round-trips, and an absent entry reads 0.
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
