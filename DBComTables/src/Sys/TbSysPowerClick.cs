/*
 * Typed properties over the inherited key/value store for a record pairing PNodeCode and UserCode
 * with a ClickCount. IID and ClickCount are held as 64-bit values through Convert.ToInt64, and
 * strings read null when empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysPowerClick : ExtensibleObjectBase
    {
        public TbSysPowerClick()
        {
        }

        public TbSysPowerClick(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // Text outside the Int64 range throws OverflowException.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string PNodeCode
        {
            get { if (GetValue("PNodeCode") != null && GetValue("PNodeCode") != "") return GetValue("PNodeCode"); else return null; }
            set { SetValue("PNodeCode", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        /// <summary>
        /// ClickCount has no increment method: a caller reads it, adds to it and sets it back, so
        /// 41 + 1 is stored as "42". An unset count reads 0.
        /// </summary>
        public long ClickCount
        {
            get { if (GetValue("ClickCount") != null && GetValue("ClickCount") != "") return Convert.ToInt64(GetValue("ClickCount")); else return 0; }
            set { SetValue("ClickCount", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
