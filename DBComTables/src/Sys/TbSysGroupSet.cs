/*
 * Pairs a user code with a group code under a 64-bit IID, all held as text in the inherited
 * key/value store. IID is parsed with Convert.ToInt64 and reads 0 when empty, and the codes read
 * null when empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysGroupSet : ExtensibleObjectBase
    {
        public TbSysGroupSet()
        {
        }

        /// <summary>
        /// Refills the store from serialized data via the inherited Deserialize.
        /// </summary>
        public TbSysGroupSet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        /// <summary>
        /// Returned exactly as stored, with no trimming or case change, so " A" and "A" stay
        /// different values.
        /// </summary>
        public string GroupCode
        {
            get { if (GetValue("GroupCode") != null && GetValue("GroupCode") != "") return GetValue("GroupCode"); else return null; }
            set { SetValue("GroupCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
