/*
 * Represents one record of a planned or held exercise as typed properties over the
 * ExtensibleObjectBase string store. ManoID, CommID and IsDelete are converted with Convert and
 * read 0 when null or empty. Every other column is text returned as stored, with empty turned into
 * null. Setters pass values to SetValue with no checks.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRSecurityManoeuvre : ExtensibleObjectBase
    {
        public TbHSPRSecurityManoeuvre()
        {
        }

        public TbHSPRSecurityManoeuvre(SerializationInfo info, StreamingContext context)
        {
            // Runtime deserialization; the base Deserialize refills the column values.
            Deserialize(info, context);
        }

        public long ManoID
        {
            // ManoID is read as long. Non-numeric text throws FormatException.
            get { if (GetValue("ManoID") != null && GetValue("ManoID") != "") return Convert.ToInt64(GetValue("ManoID")); else return 0; }
            set { SetValue("ManoID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string ManoType
        {
            // ManoType is free text, so no set of allowed values is enforced here.
            get { if (GetValue("ManoType") != null && GetValue("ManoType") != "") return GetValue("ManoType"); else return null; }
            set { SetValue("ManoType", value); }
        }

        public string ManoName
        {
            get { if (GetValue("ManoName") != null && GetValue("ManoName") != "") return GetValue("ManoName"); else return null; }
            set { SetValue("ManoName", value); }
        }

        public string ManoDate
        {
            // ManoDate stays a string with no date parsing.
            get { if (GetValue("ManoDate") != null && GetValue("ManoDate") != "") return GetValue("ManoDate"); else return null; }
            set { SetValue("ManoDate", value); }
        }

        public string ManoUnit
        {
            get { if (GetValue("ManoUnit") != null && GetValue("ManoUnit") != "") return GetValue("ManoUnit"); else return null; }
            set { SetValue("ManoUnit", value); }
        }

        public string Principal
        {
            get { if (GetValue("Principal") != null && GetValue("Principal") != "") return GetValue("Principal"); else return null; }
            set { SetValue("Principal", value); }
        }

        public string ManoVolume
        {
            // ManoVolume is text, not a number. "50" is stored and returned as "50", and callers
            // must parse it if they need arithmetic.
            get { if (GetValue("ManoVolume") != null && GetValue("ManoVolume") != "") return GetValue("ManoVolume"); else return null; }
            set { SetValue("ManoVolume", value); }
        }

        public string ManoContent
        {
            // ManoContent and ManoMemo are independent free text. Empty values read back as null.
            get { if (GetValue("ManoContent") != null && GetValue("ManoContent") != "") return GetValue("ManoContent"); else return null; }
            set { SetValue("ManoContent", value); }
        }

        public string ManoMemo
        {
            get { if (GetValue("ManoMemo") != null && GetValue("ManoMemo") != "") return GetValue("ManoMemo"); else return null; }
            set { SetValue("ManoMemo", value); }
        }

        public int IsDelete
        {
            // Unset reads 0, matching an explicitly stored 0.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
