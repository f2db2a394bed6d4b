/*
 * Holds one record whose values sit in the string store inherited from ExtensibleObjectBase, each
 * keyed by its property name. CommID is read as int and DeviceTypeID and TypeID as long, parsed on
 * every read with 0 for null or empty. DeviceName, Memo and SQLEx pass text through, with empty
 * reported as null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentDeviceType : ExtensibleObjectBase
    {
        public TbEquipmentDeviceType()
        {
        }

        public TbEquipmentDeviceType(SerializationInfo info, StreamingContext context)
        {
            // Hands serialized data to the base Deserialize; no other setup happens.
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long DeviceTypeID
        {
            get { if (GetValue("DeviceTypeID") != null && GetValue("DeviceTypeID") != "") return Convert.ToInt64(GetValue("DeviceTypeID")); else return 0; }
            set { SetValue("DeviceTypeID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long TypeID
        {
            get { if (GetValue("TypeID") != null && GetValue("TypeID") != "") return Convert.ToInt64(GetValue("TypeID")); else return 0; }
            set { SetValue("TypeID", value.ToString()); }
        }

        public string DeviceName
        {
            // Setting "" and reading it back gives null, not an empty string.
            get { if (GetValue("DeviceName") != null && GetValue("DeviceName") != "") return GetValue("DeviceName"); else return null; }
            set { SetValue("DeviceName", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }
    }
}
