/*
 * Holds file details (a code, name, path, extension and size) as typed properties over the
 * inherited string value store, keyed by property name. It also holds a ConfID of the same key and
 * long type as in TbHSPROwnersCoConference. AdjunctCode is text, so it reads null rather than 0
 * when empty, while ConfID and the decimal FileSize read 0.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPROwnersCoConferenceAdjunct : ExtensibleObjectBase
    {
        public TbHSPROwnersCoConferenceAdjunct()
        {
        }

        /// <summary>
        /// State comes only from the base's Deserialize.
        /// </summary>
        public TbHSPROwnersCoConferenceAdjunct(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string AdjunctCode
        {
            get { if (GetValue("AdjunctCode") != null && GetValue("AdjunctCode") != "") return GetValue("AdjunctCode"); else return null; }
            set { SetValue("AdjunctCode", value); }
        }

        public long ConfID
        {
            get { if (GetValue("ConfID") != null && GetValue("ConfID") != "") return Convert.ToInt64(GetValue("ConfID")); else return 0; }
            set { SetValue("ConfID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string AdjunctName
        {
            get { if (GetValue("AdjunctName") != null && GetValue("AdjunctName") != "") return GetValue("AdjunctName"); else return null; }
            set { SetValue("AdjunctName", value); }
        }

        public string FilPath
        {
            // The key is the literal "FilPath"; the path text is stored as given and is not
            // checked against any file.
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
            // FileSize = 2048m stores "2048" and reads back 2048. Being a decimal, it also accepts
            // fractional values, and an empty entry reads as 0.
            get { if (GetValue("FileSize") != null && GetValue("FileSize") != "") return Convert.ToDecimal(GetValue("FileSize")); else return 0; }
            set { SetValue("FileSize", value.ToString()); }
        }
    }
}
