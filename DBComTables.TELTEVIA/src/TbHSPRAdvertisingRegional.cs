/*
 * Typed view over a small text-keyed record with two numeric ids and three string fields, each
 * stored through SetValue and read back through GetValue, with missing or empty text reading as 0
 * or null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRAdvertisingRegional : ExtensibleObjectBase
    {
        public TbHSPRAdvertisingRegional()
        {
        }

        /// <summary>
        /// Restores stored values from serialized data through Deserialize. The parameterless
        /// constructor starts with nothing stored, so every getter returns 0 or null.
        /// </summary>
        public TbHSPRAdvertisingRegional(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long RegionalID
        {
            // RegionalID is parsed as long while CommID is int, so values up to
            // 9223372036854775807 are accepted here.
            get { if (GetValue("RegionalID") != null && GetValue("RegionalID") != "") return Convert.ToInt64(GetValue("RegionalID")); else return 0; }
            set { SetValue("RegionalID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string RegionalName
        {
            get { if (GetValue("RegionalName") != null && GetValue("RegionalName") != "") return GetValue("RegionalName"); else return null; }
            set { SetValue("RegionalName", value); }
        }

        public string RegionalPosition
        {
            get { if (GetValue("RegionalPosition") != null && GetValue("RegionalPosition") != "") return GetValue("RegionalPosition"); else return null; }
            set { SetValue("RegionalPosition", value); }
        }
    }
}
