/*
 * Wraps one small record of the inherited key-value store in typed properties. IID is a long and
 * CommID an int, both parsed from stored text on each read and written with ToString. PhrasesCom
 * and SQLEx return the stored text, or null when it is empty or missing.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRVisitPhrases : ExtensibleObjectBase
    {
        public TbHSPRVisitPhrases()
        {
        }

        public TbHSPRVisitPhrases(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Non-numeric stored text makes this getter throw FormatException, while "" reads as 0.
        /// </summary>
        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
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
