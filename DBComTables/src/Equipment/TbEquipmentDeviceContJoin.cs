/*
 * Holds one record whose three long values and SQLEx text live in the string store inherited from
 * ExtensibleObjectBase, each under a key equal to its property name. The long properties parse on
 * every read and give 0 for a null or empty entry, while SQLEx gives null in that case.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentDeviceContJoin : ExtensibleObjectBase
    {
        public TbEquipmentDeviceContJoin()
        {
        }

        public TbEquipmentDeviceContJoin(SerializationInfo info, StreamingContext context)
        {
            // Refills the inherited store from serialized data; nothing else is set up here.
            Deserialize(info, context);
        }

        public long ContJoinID
        {
            // Text that is not a whole number, such as "1.5", makes Convert.ToInt64 throw
            // FormatException rather than return 0.
            get { if (GetValue("ContJoinID") != null && GetValue("ContJoinID") != "") return Convert.ToInt64(GetValue("ContJoinID")); else return 0; }
            set { SetValue("ContJoinID", value.ToString()); }
        }

        public long ContID
        {
            get { if (GetValue("ContID") != null && GetValue("ContID") != "") return Convert.ToInt64(GetValue("ContID")); else return 0; }
            set { SetValue("ContID", value.ToString()); }
        }

        public long DeviceID
        {
            get { if (GetValue("DeviceID") != null && GetValue("DeviceID") != "") return Convert.ToInt64(GetValue("DeviceID")); else return 0; }
            set { SetValue("DeviceID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
