/*
 * Presents one attachment record as typed properties over the inherited key/value store, reading
 * with GetValue and writing with SetValue under keys equal to the property names. The text
 * properties return null when a value is missing or empty, and FileSize returns 0. Its
 * UserFilesCode key is the same string used by the other personnel record classes.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelUserFilesAdjunct : ExtensibleObjectBase
    {
        public TbPersonnelUserFilesAdjunct()
        {
        }

        public TbPersonnelUserFilesAdjunct(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string UserAdjunctCode
        {
            get { if (GetValue("UserAdjunctCode") != null && GetValue("UserAdjunctCode") != "") return GetValue("UserAdjunctCode"); else return null; }
            set { SetValue("UserAdjunctCode", value); }
        }

        /// <summary>
        /// Same key string as UserFilesCode on TbPersonnelUserFiles; a missing or empty value reads
        /// as null.
        /// </summary>
        public string UserFilesCode
        {
            get { if (GetValue("UserFilesCode") != null && GetValue("UserFilesCode") != "") return GetValue("UserFilesCode"); else return null; }
            set { SetValue("UserFilesCode", value); }
        }

        public string AdjunctName
        {
            get { if (GetValue("AdjunctName") != null && GetValue("AdjunctName") != "") return GetValue("AdjunctName"); else return null; }
            set { SetValue("AdjunctName", value); }
        }

        /// <summary>
        /// Path text returned as stored; the getter does not check that the path exists.
        /// </summary>
        public string FilPath
        {
            get { if (GetValue("FilPath") != null && GetValue("FilPath") != "") return GetValue("FilPath"); else return null; }
            set { SetValue("FilPath", value); }
        }

        public string FileExName
        {
            get { if (GetValue("FileExName") != null && GetValue("FileExName") != "") return GetValue("FileExName"); else return null; }
            set { SetValue("FileExName", value); }
        }

        public decimal FileSize
        {
            // Convert.ToDecimal reads the text in the current culture, so "2048" gives 2048, while
            // "2,5" parses according to that culture's separators. Non-numeric text throws
            // FormatException.
            get { if (GetValue("FileSize") != null && GetValue("FileSize") != "") return Convert.ToDecimal(GetValue("FileSize")); else return 0; }
            set { SetValue("FileSize", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
