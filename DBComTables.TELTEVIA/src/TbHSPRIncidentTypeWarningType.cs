/*
 * Wraps one warning-type row of a string key, two long keys, a name and SQLEx, each read from the
 * base class's string values through GetValue and written back through SetValue. Null or empty
 * text reads as null for strings and 0 for longs.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentTypeWarningType : ExtensibleObjectBase
    {
        public TbHSPRIncidentTypeWarningType()
        {
        }

        public TbHSPRIncidentTypeWarningType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// WarningTypeID is text, not a number or Guid, so it is returned exactly as read, with
        /// only empty text turned into null.
        /// </summary>
        public string WarningTypeID
        {
            get { if (GetValue("WarningTypeID") != null && GetValue("WarningTypeID") != "") return GetValue("WarningTypeID"); else return null; }
            set { SetValue("WarningTypeID", value); }
        }

        public long WarningID
        {
            // Parsed as a long: "17" gives 17, while non-numeric text throws FormatException
            // instead of falling back to 0.
            get { if (GetValue("WarningID") != null && GetValue("WarningID") != "") return Convert.ToInt64(GetValue("WarningID")); else return 0; }
            set { SetValue("WarningID", value.ToString()); }
        }

        public long CorpTypeID
        {
            get { if (GetValue("CorpTypeID") != null && GetValue("CorpTypeID") != "") return Convert.ToInt64(GetValue("CorpTypeID")); else return 0; }
            set { SetValue("CorpTypeID", value.ToString()); }
        }

        public string TypeName
        {
            get { if (GetValue("TypeName") != null && GetValue("TypeName") != "") return GetValue("TypeName"); else return null; }
            set { SetValue("TypeName", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
