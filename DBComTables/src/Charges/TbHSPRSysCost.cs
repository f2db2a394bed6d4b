/*
 * Holds one record as named text entries in the base class's store and exposes seven typed
 * properties over it. Every getter looks up its key with GetValue. A missing or empty entry comes
 * back as 0 for numbers or null for text. Anything else is returned as is, or converted with
 * Convert.ToInt32 or ToInt64. Numeric setters write value.ToString() through SetValue, so the
 * store only ever holds strings.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRSysCost : ExtensibleObjectBase
    {
        public TbHSPRSysCost()
        {
        }

        /// <summary>
        /// Has the (SerializationInfo, StreamingContext) signature that .NET serialization calls
        /// when it rebuilds an object. It fills the store only through the base's Deserialize and
        /// sets no values of its own.
        /// </summary>
        public TbHSPRSysCost(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // An absent key and a stored "0" both read as 0, so an unset id cannot be told from
            // zero. Text that is not a whole number makes Convert.ToInt64 throw FormatException.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string SQLEx
        {
            // Text getters turn an empty entry into null, so setting "" reads back as null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public string SysCostSign
        {
            get { if (GetValue("SysCostSign") != null && GetValue("SysCostSign") != "") return GetValue("SysCostSign"); else return null; }
            set { SetValue("SysCostSign", value); }
        }

        public string SysCostName
        {
            get { if (GetValue("SysCostName") != null && GetValue("SysCostName") != "") return GetValue("SysCostName"); else return null; }
            set { SetValue("SysCostName", value); }
        }

        public int SysCostOrderId
        {
            get { if (GetValue("SysCostOrderId") != null && GetValue("SysCostOrderId") != "") return Convert.ToInt32(GetValue("SysCostOrderId")); else return 0; }
            set { SetValue("SysCostOrderId", value.ToString()); }
        }
    }
}
