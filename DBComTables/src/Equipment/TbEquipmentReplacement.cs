/*
 * Represents one replacement record keyed by ReplacementID and tied to a device through DeviceID,
 * stored in the base class's string value store. The ids and the IsDelete flag are parsed from
 * text on each read and fall back to 0 when empty. The sign, name and memo text fall back to null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentReplacement : ExtensibleObjectBase
    {
        public TbEquipmentReplacement()
        {
        }

        /// <summary>
        /// Deserialization constructor: it builds the object from serialized entries by calling the
        /// base class's Deserialize.
        /// </summary>
        public TbEquipmentReplacement(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long ReplacementID
        {
            // ReplacementID has the same long type as TbEquipmentReplacementChange.ReplacementID,
            // so a value read here always fits there.
            get { if (GetValue("ReplacementID") != null && GetValue("ReplacementID") != "") return Convert.ToInt64(GetValue("ReplacementID")); else return 0; }
            set { SetValue("ReplacementID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long DeviceID
        {
            get { if (GetValue("DeviceID") != null && GetValue("DeviceID") != "") return Convert.ToInt64(GetValue("DeviceID")); else return 0; }
            set { SetValue("DeviceID", value.ToString()); }
        }

        public string ReplacementSign
        {
            // ReplacementSign is stored as given, with no uniqueness or format check in this
            // class.
            get { if (GetValue("ReplacementSign") != null && GetValue("ReplacementSign") != "") return GetValue("ReplacementSign"); else return null; }
            set { SetValue("ReplacementSign", value); }
        }

        public string ReplacementName
        {
            get { if (GetValue("ReplacementName") != null && GetValue("ReplacementName") != "") return GetValue("ReplacementName"); else return null; }
            set { SetValue("ReplacementName", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        /// <summary>
        /// IsDelete is an int flag that reads 0 when unset; values other than 0 and 1 are kept as
        /// given.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
