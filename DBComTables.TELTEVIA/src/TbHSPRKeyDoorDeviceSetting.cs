/*
 * Stores one door device setting as typed properties over the base class's string values: each
 * getter looks up its key with GetValue and converts the text to int, long or string, and each
 * setter stringifies the value for SetValue. Null or empty text reads as 0 or null, so a DoorType
 * set to 0 cannot be told apart from one never set. The Wi-Fi fields are plain strings kept next
 * to the device address, with no link between them in this class.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRKeyDoorDeviceSetting : ExtensibleObjectBase
    {
        public TbHSPRKeyDoorDeviceSetting()
        {
        }

        public TbHSPRKeyDoorDeviceSetting(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long DoorID
        {
            get { if (GetValue("DoorID") != null && GetValue("DoorID") != "") return Convert.ToInt64(GetValue("DoorID")); else return 0; }
            set { SetValue("DoorID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public int DoorType
        {
            // DoorType is parsed with Convert.ToInt32, so only integer text is accepted: "2" gives
            // 2, and "A" throws FormatException.
            get { if (GetValue("DoorType") != null && GetValue("DoorType") != "") return Convert.ToInt32(GetValue("DoorType")); else return 0; }
            set { SetValue("DoorType", value.ToString()); }
        }

        public string DoorNum
        {
            // DoorNum is kept as text, so leading zeros such as "007" survive, where an int
            // property would read 7.
            get { if (GetValue("DoorNum") != null && GetValue("DoorNum") != "") return GetValue("DoorNum"); else return null; }
            set { SetValue("DoorNum", value); }
        }

        public string DoorName
        {
            get { if (GetValue("DoorName") != null && GetValue("DoorName") != "") return GetValue("DoorName"); else return null; }
            set { SetValue("DoorName", value); }
        }

        public string DeviceAddRess
        {
            get { if (GetValue("DeviceAddRess") != null && GetValue("DeviceAddRess") != "") return GetValue("DeviceAddRess"); else return null; }
            set { SetValue("DeviceAddRess", value); }
        }

        /// <summary>
        /// BuildSNum is a long but UnitSNum below is an int, so a stored 3000000000 reads fine here
        /// but would throw OverflowException if read through UnitSNum.
        /// </summary>
        public long BuildSNum
        {
            get { if (GetValue("BuildSNum") != null && GetValue("BuildSNum") != "") return Convert.ToInt64(GetValue("BuildSNum")); else return 0; }
            set { SetValue("BuildSNum", value.ToString()); }
        }

        public int UnitSNum
        {
            get { if (GetValue("UnitSNum") != null && GetValue("UnitSNum") != "") return Convert.ToInt32(GetValue("UnitSNum")); else return 0; }
            set { SetValue("UnitSNum", value.ToString()); }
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

        public string DeviceAddRessWifi
        {
            get { if (GetValue("DeviceAddRessWifi") != null && GetValue("DeviceAddRessWifi") != "") return GetValue("DeviceAddRessWifi"); else return null; }
            set { SetValue("DeviceAddRessWifi", value); }
        }

        public string DeviceAddRessWifiPwd
        {
            // The value is passed to SetValue as the caller gave it and returned as GetValue
            // supplies it; this class applies no encoding of its own.
            get { if (GetValue("DeviceAddRessWifiPwd") != null && GetValue("DeviceAddRessWifiPwd") != "") return GetValue("DeviceAddRessWifiPwd"); else return null; }
            set { SetValue("DeviceAddRessWifiPwd", value); }
        }
    }
}
