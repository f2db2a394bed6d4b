/*
 * Holds one attachment record of a workflow as text entries keyed by property name in the
 * ExtensibleObjectBase store. String getters turn a missing or empty entry into null, and FileSize
 * turns one into 0. Setters write back under the same key. The serialization constructor refills
 * the entries through the base Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.WorkFlow
{
    /// <summary>
    /// All state lives in the base store. The properties are views over entries with the same
    /// names.
    /// </summary>
    [Serializable]
    public class TbWorkFlowGeneralAdjunct : ExtensibleObjectBase
    {
        public TbWorkFlowGeneralAdjunct()
        {
        }

        /// <summary>
        /// Forwards info and context to the base Deserialize, which fills the store when an object
        /// is restored.
        /// </summary>
        public TbWorkFlowGeneralAdjunct(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string GeneralAdjunctCode
        {
            get { if (GetValue("GeneralAdjunctCode") != null && GetValue("GeneralAdjunctCode") != "") return GetValue("GeneralAdjunctCode"); else return null; }
            set { SetValue("GeneralAdjunctCode", value); }
        }

        public string GeneralCode
        {
            get { if (GetValue("GeneralCode") != null && GetValue("GeneralCode") != "") return GetValue("GeneralCode"); else return null; }
            set { SetValue("GeneralCode", value); }
        }

        public string AdjunctName
        {
            // An entry of "" reads as null, so an empty AdjunctName cannot be told apart from one
            // that was never set.
            get { if (GetValue("AdjunctName") != null && GetValue("AdjunctName") != "") return GetValue("AdjunctName"); else return null; }
            set { SetValue("AdjunctName", value); }
        }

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
            // Convert.ToDecimal and decimal.ToString both follow the current culture. Under a
            // culture with "." as the separator, 1024.5 is stored as "1024.5" and reads back as
            // 1024.5. Text in another format throws a FormatException.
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
