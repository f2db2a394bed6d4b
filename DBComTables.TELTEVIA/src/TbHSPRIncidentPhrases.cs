/*
 * Exposes one TbHSPRIncidentPhrases record as typed properties over the inherited string key-value
 * store, converting PhID and the int fields from text on each read. An absent or empty key gives 0
 * for numbers and null for text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentPhrases : ExtensibleObjectBase
    {
        public TbHSPRIncidentPhrases()
        {
        }

        /// <summary>
        /// Forwards info and context to the inherited Deserialize when the runtime restores a
        /// serialized instance.
        /// </summary>
        public TbHSPRIncidentPhrases(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long PhID
        {
            get { if (GetValue("PhID") != null && GetValue("PhID") != "") return Convert.ToInt64(GetValue("PhID")); else return 0; }
            set { SetValue("PhID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// PhType is a plain int with no set of allowed values checked here; any integer text is
        /// returned, and an unset key reads as 0.
        /// </summary>
        public int PhType
        {
            get { if (GetValue("PhType") != null && GetValue("PhType") != "") return Convert.ToInt32(GetValue("PhType")); else return 0; }
            set { SetValue("PhType", value.ToString()); }
        }

        public string PhrasesCom
        {
            get { if (GetValue("PhrasesCom") != null && GetValue("PhrasesCom") != "") return GetValue("PhrasesCom"); else return null; }
            set { SetValue("PhrasesCom", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
