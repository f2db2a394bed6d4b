/*
 * Wraps one record whose columns are held as text in the inherited value store, and each property
 * reads and writes its named entry through GetValue and SetValue. String properties turn missing
 * or empty text into null. IID turns missing or empty text into 0 and otherwise parses the text as
 * a 64-bit integer.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysRolePope : ExtensibleObjectBase
    {
        public TbSysRolePope()
        {
        }

        /// <summary>
        /// Deserialization constructor: it rebuilds every entry by passing info and context to the
        /// inherited Deserialize and does no other setup.
        /// </summary>
        public TbSysRolePope(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string RoleCode
        {
            get { if (GetValue("RoleCode") != null && GetValue("RoleCode") != "") return GetValue("RoleCode"); else return null; }
            set { SetValue("RoleCode", value); }
        }

        public string PNodeCode
        {
            get { if (GetValue("PNodeCode") != null && GetValue("PNodeCode") != "") return GetValue("PNodeCode"); else return null; }
            set { SetValue("PNodeCode", value); }
        }

        public string Functions
        {
            get { if (GetValue("Functions") != null && GetValue("Functions") != "") return GetValue("Functions"); else return null; }
            set { SetValue("Functions", value); }
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
