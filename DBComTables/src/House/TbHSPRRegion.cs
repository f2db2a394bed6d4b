/*
 * Wraps a region record as typed properties over the ExtensibleObjectBase value store, keyed by
 * property name. CommID and RegionID parse as int and long, and unset values read as 0 or null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRRegion : ExtensibleObjectBase
    {
        public TbHSPRRegion()
        {
        }

        /// <summary>
        /// Restores the region from serialized data through the base Deserialize.
        /// </summary>
        public TbHSPRRegion(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long RegionID
        {
            get { if (GetValue("RegionID") != null && GetValue("RegionID") != "") return Convert.ToInt64(GetValue("RegionID")); else return 0; }
            set { SetValue("RegionID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string RegionName
        {
            get { if (GetValue("RegionName") != null && GetValue("RegionName") != "") return GetValue("RegionName"); else return null; }
            set { SetValue("RegionName", value); }
        }

        public int RegionSNum
        {
            // RegionSNum is an int, and TbHSPRRoom also carries a RegionSNum key. "3" reads as 3,
            // and an unset value reads as 0.
            get { if (GetValue("RegionSNum") != null && GetValue("RegionSNum") != "") return Convert.ToInt32(GetValue("RegionSNum")); else return 0; }
            set { SetValue("RegionSNum", value.ToString()); }
        }
    }
}
