/*
 * Maps a record with IID, CommID, FitemCode, FitemName and SQLEx onto string values stored by key
 * in ExtensibleObjectBase. The two numeric keys are converted on every read and every write.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbUFFitem : ExtensibleObjectBase
    {
        public TbUFFitem()
        {
        }

        public TbUFFitem(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            // CommID converts with Convert.ToInt32, so a stored "3000000000" throws
            // OverflowException, and a missing or empty value returns 0.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string FitemCode
        {
            get { if (GetValue("FitemCode") != null && GetValue("FitemCode") != "") return GetValue("FitemCode"); else return null; }
            // The setter passes the value through unchanged; setting "" makes the getter return
            // null, not an empty string.
            set { SetValue("FitemCode", value); }
        }

        public string FitemName
        {
            get { if (GetValue("FitemName") != null && GetValue("FitemName") != "") return GetValue("FitemName"); else return null; }
            set { SetValue("FitemName", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
