/*
 * Keeps one record's values as text in the ExtensibleObjectBase store, reading and writing each
 * one by a fixed key through GetValue and SetValue. The string getters turn both null and "" into
 * null. The IsDelete getter turns them into 0 and parses any other text with Convert.ToInt32. An
 * object is either built empty or filled from serialized data by the base Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Incident
{
    [Serializable]
    public class TbIncidentTaskLevelRole : ExtensibleObjectBase
    {
        public TbIncidentTaskLevelRole()
        {
        }

        /// <summary>
        /// Fills the base store from the serialized data, so each property reads whatever text was
        /// saved under its key.
        /// </summary>
        public TbIncidentTaskLevelRole(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string RdCode
        {
            get { if (GetValue("RdCode") != null && GetValue("RdCode") != "") return GetValue("RdCode"); else return null; }
            set { SetValue("RdCode", value); }
        }

        public string LRCode
        {
            get { if (GetValue("LRCode") != null && GetValue("LRCode") != "") return GetValue("LRCode"); else return null; }
            set { SetValue("LRCode", value); }
        }

        public string RoleCode
        {
            get { if (GetValue("RoleCode") != null && GetValue("RoleCode") != "") return GetValue("RoleCode"); else return null; }
            set { SetValue("RoleCode", value); }
        }

        public int IsDelete
        {
            // IsDelete is kept as text. Setting 1 stores "1". Unset text and a stored "0" both
            // read as 0. Text such as "yes" makes Convert.ToInt32 throw instead of reading as 0.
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
