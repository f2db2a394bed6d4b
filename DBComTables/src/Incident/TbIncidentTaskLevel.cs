/*
 * Maps one task-level record onto typed properties over the keyed text store inherited from
 * ExtensibleObjectBase. Each getter reads its own key through GetValue and each setter writes
 * through SetValue. Text properties give null for null or empty values, while the two int
 * properties give 0 for those and otherwise parse with Convert.ToInt32.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Incident
{
    [Serializable]
    public class TbIncidentTaskLevel : ExtensibleObjectBase
    {
        public TbIncidentTaskLevel()
        {
        }

        public TbIncidentTaskLevel(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string TaskCode
        {
            get { if (GetValue("TaskCode") != null && GetValue("TaskCode") != "") return GetValue("TaskCode"); else return null; }
            set { SetValue("TaskCode", value); }
        }

        public string TaskType
        {
            get { if (GetValue("TaskType") != null && GetValue("TaskType") != "") return GetValue("TaskType"); else return null; }
            set { SetValue("TaskType", value); }
        }

        /// <summary>
        /// TaskSort is an int read with Convert.ToInt32, so "10" reads as 10 and sorts numerically
        /// once read, unlike the string TaskType; a missing value reads as 0 and ties with an
        /// explicit 0.
        /// </summary>
        public int TaskSort
        {
            get { if (GetValue("TaskSort") != null && GetValue("TaskSort") != "") return Convert.ToInt32(GetValue("TaskSort")); else return 0; }
            set { SetValue("TaskSort", value.ToString()); }
        }

        public string TaskName
        {
            get { if (GetValue("TaskName") != null && GetValue("TaskName") != "") return GetValue("TaskName"); else return null; }
            set { SetValue("TaskName", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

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
