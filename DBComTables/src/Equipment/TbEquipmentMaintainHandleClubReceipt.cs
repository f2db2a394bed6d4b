/*
 * Holds one receipt record as named string values in the base class's store and exposes them as
 * typed properties. Numeric properties read 0 and string properties read null when the stored
 * value is missing or empty, so an unset field and a stored zero look the same.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentMaintainHandleClubReceipt : ExtensibleObjectBase
    {
        public TbEquipmentMaintainHandleClubReceipt()
        {
        }

        /// <summary>
        /// Deserialization constructor: it sets no property itself and passes the serialized
        /// entries to the base class's Deserialize.
        /// </summary>
        public TbEquipmentMaintainHandleClubReceipt(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // Convert.ToInt64 throws FormatException for non-numeric text such as "12a", and
            // OverflowException for numbers past the long range such as "9223372036854775808".
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public long CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long HandleID
        {
            get { if (GetValue("HandleID") != null && GetValue("HandleID") != "") return Convert.ToInt64(GetValue("HandleID")); else return 0; }
            set { SetValue("HandleID", value.ToString()); }
        }

        public string ReceiptSign
        {
            // Setting an empty string stores it, but it reads back as null.
            get { if (GetValue("ReceiptSign") != null && GetValue("ReceiptSign") != "") return GetValue("ReceiptSign"); else return null; }
            set { SetValue("ReceiptSign", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
