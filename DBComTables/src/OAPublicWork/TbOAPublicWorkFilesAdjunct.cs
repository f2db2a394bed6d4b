/*
 * Gives typed access to a record held in the inherited ExtensibleObjectBase value store, reading
 * and writing one key per property through GetValue and SetValue. Text fields return null for
 * missing or empty values, and the two int fields parse with Convert.ToInt32 and return 0 when
 * absent.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    [Serializable]
    public class TbOAPublicWorkFilesAdjunct : ExtensibleObjectBase
    {
        public TbOAPublicWorkFilesAdjunct()
        {
        }

        /// <summary>
        /// Serialization constructor; rebuilding is left to the inherited Deserialize.
        /// </summary>
        public TbOAPublicWorkFilesAdjunct(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public string DictionaryCode
        {
            get { if (GetValue("DictionaryCode") != null && GetValue("DictionaryCode") != "") return GetValue("DictionaryCode"); else return null; }
            set { SetValue("DictionaryCode", value); }
        }

        public int InstanceId
        {
            // InstanceId reads 0 when unset, so 0 also stands for a record with no instance link.
            get { if (GetValue("InstanceId") != null && GetValue("InstanceId") != "") return Convert.ToInt32(GetValue("InstanceId")); else return 0; }
            set { SetValue("InstanceId", value.ToString()); }
        }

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

        public string FilPath
        {
            // The key string is FilPath, spelled the same as the property; changing it would
            // address a different stored value.
            get { if (GetValue("FilPath") != null && GetValue("FilPath") != "") return GetValue("FilPath"); else return null; }
            set { SetValue("FilPath", value); }
        }

        public string FileExName
        {
            get { if (GetValue("FileExName") != null && GetValue("FileExName") != "") return GetValue("FileExName"); else return null; }
            set { SetValue("FileExName", value); }
        }

        public string FileSize
        {
            // FileSize is text, so a size such as "1024" comes back as the string "1024", and any
            // unit or format is kept as written.
            get { if (GetValue("FileSize") != null && GetValue("FileSize") != "") return GetValue("FileSize"); else return null; }
            set { SetValue("FileSize", value); }
        }

        public string IsCanDown
        {
            // IsCanDown is a string, not a bool; any text is accepted, and only null or "" read
            // back as null.
            get { if (GetValue("IsCanDown") != null && GetValue("IsCanDown") != "") return GetValue("IsCanDown"); else return null; }
            set { SetValue("IsCanDown", value); }
        }

        public string LookFilePath
        {
            get { if (GetValue("LookFilePath") != null && GetValue("LookFilePath") != "") return GetValue("LookFilePath"); else return null; }
            set { SetValue("LookFilePath", value); }
        }

        public string SQLEx
        {
            // Text field read and written under the key SQLEx without interpretation.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
