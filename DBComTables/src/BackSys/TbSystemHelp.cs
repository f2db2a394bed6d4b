/*
 * Holds a help entry as properties over the inherited store, each kept as text under its own name.
 * IID is parsed as long and CorpID as int, while PNodeCode, HelpTitle, HelpContent and SQLEx are
 * strings. Numeric reads fall back to 0 and string reads to null when the stored text is empty or
 * missing.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.BackSys
{
    [Serializable]
    public class TbSystemHelp : ExtensibleObjectBase
    {
        public TbSystemHelp()
        {
        }

        public TbSystemHelp(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CorpID
        {
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        /// <summary>
        /// PNodeCode uses the same key name as on TbSystemPowerNode and TbSystemHelpPowerNode. This
        /// class only stores the text and checks no link to those objects.
        /// </summary>
        public string PNodeCode
        {
            get { if (GetValue("PNodeCode") != null && GetValue("PNodeCode") != "") return GetValue("PNodeCode"); else return null; }
            set { SetValue("PNodeCode", value); }
        }

        public string HelpTitle
        {
            get { if (GetValue("HelpTitle") != null && GetValue("HelpTitle") != "") return GetValue("HelpTitle"); else return null; }
            set { SetValue("HelpTitle", value); }
        }

        public string HelpContent
        {
            get { if (GetValue("HelpContent") != null && GetValue("HelpContent") != "") return GetValue("HelpContent"); else return null; }
            set { SetValue("HelpContent", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
