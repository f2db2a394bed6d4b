/*
 * Holds one record as named string entries in the store inherited from ExtensibleObjectBase.
 * MemoIID and DeviceID are read as long and CommID as int, each parsed from text on every access,
 * with null or empty reading as 0. The event fields and Memo are returned as text, with empty
 * reported as null. Values go in through the setters or through the serialization constructor.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentDeviceMemorabilia : ExtensibleObjectBase
    {
        public TbEquipmentDeviceMemorabilia()
        {
        }

        public TbEquipmentDeviceMemorabilia(SerializationInfo info, StreamingContext context)
        {
            // The constructor the serialization runtime uses. It passes info and context to the
            // base Deserialize so the store is filled before any property is read.
            Deserialize(info, context);
        }

        public long MemoIID
        {
            get { if (GetValue("MemoIID") != null && GetValue("MemoIID") != "") return Convert.ToInt64(GetValue("MemoIID")); else return 0; }
            set { SetValue("MemoIID", value.ToString()); }
        }

        public int CommID
        {
            // Parsed as int, unlike the long identifiers beside it, so stored text above
            // 2147483647 throws OverflowException on read.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long DeviceID
        {
            get { if (GetValue("DeviceID") != null && GetValue("DeviceID") != "") return Convert.ToInt64(GetValue("DeviceID")); else return 0; }
            set { SetValue("DeviceID", value.ToString()); }
        }

        public string EventCategory
        {
            get { if (GetValue("EventCategory") != null && GetValue("EventCategory") != "") return GetValue("EventCategory"); else return null; }
            set { SetValue("EventCategory", value); }
        }

        public string EventContent
        {
            get { if (GetValue("EventContent") != null && GetValue("EventContent") != "") return GetValue("EventContent"); else return null; }
            set { SetValue("EventContent", value); }
        }

        public string EventTime
        {
            // Left as text: the getter never parses a time, so ordering or comparing these values
            // is up to the caller.
            get { if (GetValue("EventTime") != null && GetValue("EventTime") != "") return GetValue("EventTime"); else return null; }
            set { SetValue("EventTime", value); }
        }

        public string ResponsiblePerson
        {
            // Null or empty gives null; any other text is returned exactly as stored.
            get { if (GetValue("ResponsiblePerson") != null && GetValue("ResponsiblePerson") != "") return GetValue("ResponsiblePerson"); else return null; }
            set { SetValue("ResponsiblePerson", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
