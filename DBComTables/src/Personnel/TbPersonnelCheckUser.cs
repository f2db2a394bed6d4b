/*
 * Keeps a small record in the inherited key-value store: a 64-bit IID plus three text fields, each
 * text field reading null when missing or empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelCheckUser : ExtensibleObjectBase
    {
        public TbPersonnelCheckUser()
        {
        }

        public TbPersonnelCheckUser(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// IID is parsed with Convert.ToInt64, so a stored "5000000000", too large for an int,
        /// reads back intact; an unset value reads 0.
        /// </summary>
        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string DepCode
        {
            get { if (GetValue("DepCode") != null && GetValue("DepCode") != "") return GetValue("DepCode"); else return null; }
            set { SetValue("DepCode", value); }
        }

        public string UserFilesCode
        {
            get { if (GetValue("UserFilesCode") != null && GetValue("UserFilesCode") != "") return GetValue("UserFilesCode"); else return null; }
            set { SetValue("UserFilesCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
