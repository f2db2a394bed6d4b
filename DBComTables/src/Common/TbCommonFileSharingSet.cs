/*
 * Maps a record with two long identifiers, an int SetType and two text fields onto
 * ExtensibleObjectBase's named string values. Numeric getters parse the stored text on each read,
 * and setters store it back as text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Common
{
    [Serializable]
    public class TbCommonFileSharingSet : ExtensibleObjectBase
    {
        public TbCommonFileSharingSet()
        {
        }

        public TbCommonFileSharingSet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public long FileID
        {
            // FileID is a long, the same width as TbCommonFileSharing.IID. A stored "12" reads as
            // 12L, and an unset value reads as 0.
            get { if (GetValue("FileID") != null && GetValue("FileID") != "") return Convert.ToInt64(GetValue("FileID")); else return 0; }
            set { SetValue("FileID", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public int SetType
        {
            // SetType is parsed as Int32. Writing 2 stores "2", and an unset or empty value reads
            // as 0, the same as a stored 0.
            get { if (GetValue("SetType") != null && GetValue("SetType") != "") return Convert.ToInt32(GetValue("SetType")); else return 0; }
            set { SetValue("SetType", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
