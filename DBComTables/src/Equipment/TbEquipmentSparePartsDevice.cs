/*
 * Pairs one spare part with one device as a row of SPID, IID and DeviceID, kept as strings in the
 * base class's value store. Each id is parsed as a long on read and reads 0 when missing or empty;
 * SQLEx reads null in that case.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentSparePartsDevice : ExtensibleObjectBase
    {
        public TbEquipmentSparePartsDevice()
        {
        }

        /// <summary>
        /// Deserialization constructor: it passes the serialized entries to the base class's
        /// Deserialize.
        /// </summary>
        public TbEquipmentSparePartsDevice(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long SPID
        {
            get { if (GetValue("SPID") != null && GetValue("SPID") != "") return Convert.ToInt64(GetValue("SPID")); else return 0; }
            set { SetValue("SPID", value.ToString()); }
        }

        public long IID
        {
            // IID is a long here but an int in TbEquipmentServiceDetail, so the two accept
            // different ranges.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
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
