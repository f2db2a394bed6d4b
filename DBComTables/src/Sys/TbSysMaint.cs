/*
 * Typed properties over the inherited GetValue/SetValue store, each mapped to the key of the same
 * name. MaintCode and Flag convert the stored text to int and read 0 when it is null or empty.
 * MaintDate stays text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysMaint : ExtensibleObjectBase
    {
        public TbSysMaint()
        {
        }

        public TbSysMaint(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int MaintCode
        {
            // Setting MaintCode to 12 stores "12". Reading calls GetValue up to three times and
            // converts the last result.
            get { if (GetValue("MaintCode") != null && GetValue("MaintCode") != "") return Convert.ToInt32(GetValue("MaintCode")); else return 0; }
            set { SetValue("MaintCode", value.ToString()); }
        }

        public string MaintContent
        {
            get { if (GetValue("MaintContent") != null && GetValue("MaintContent") != "") return GetValue("MaintContent"); else return null; }
            set { SetValue("MaintContent", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string MaintDate
        {
            get { if (GetValue("MaintDate") != null && GetValue("MaintDate") != "") return GetValue("MaintDate"); else return null; }
            set { SetValue("MaintDate", value); }
        }

        public int Flag
        {
            // Flag has no range check: any int that is set is stored and read back, and 0 means
            // either unset or a real 0.
            get { if (GetValue("Flag") != null && GetValue("Flag") != "") return Convert.ToInt32(GetValue("Flag")); else return 0; }
            set { SetValue("Flag", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
