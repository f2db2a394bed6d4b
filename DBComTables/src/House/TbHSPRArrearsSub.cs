/*
 * Exposes an ExtensibleObjectBase entry set as typed properties. The long and int getters return 0
 * for a null or empty entry and otherwise parse it, the string getters return null in those cases,
 * and setters store text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRArrearsSub : ExtensibleObjectBase
    {
        public TbHSPRArrearsSub()
        {
        }

        public TbHSPRArrearsSub(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long ArrearsSubID
        {
            get { if (GetValue("ArrearsSubID") != null && GetValue("ArrearsSubID") != "") return Convert.ToInt64(GetValue("ArrearsSubID")); else return 0; }
            // Writing 0 stores "0", which the getter parses back to 0, so an explicit zero and an
            // absent entry read the same.
            set { SetValue("ArrearsSubID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string ArrearsSubSign
        {
            // A stored single space is returned as is, since only null and "" are mapped to null.
            get { if (GetValue("ArrearsSubSign") != null && GetValue("ArrearsSubSign") != "") return GetValue("ArrearsSubSign"); else return null; }
            set { SetValue("ArrearsSubSign", value); }
        }

        public string ArrearsSubName
        {
            get { if (GetValue("ArrearsSubName") != null && GetValue("ArrearsSubName") != "") return GetValue("ArrearsSubName"); else return null; }
            set { SetValue("ArrearsSubName", value); }
        }
    }
}
