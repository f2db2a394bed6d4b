/*
 * Holds one record keyed by GeneralMainCode as text entries in the ExtensibleObjectBase store,
 * each keyed by the property's own name. String getters return null for a missing or empty entry.
 * CutID is parsed as Int32 and returns 0 in that case. Setters write values back under the same
 * keys. The serialization constructor restores entries through the base Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.WorkFlow
{
    /// <summary>
    /// The short upper-case property names are also the exact storage keys, so renaming a property
    /// here would change the key it reads and writes.
    /// </summary>
    [Serializable]
    public class TbWorkFlowGeneralMainHasten : ExtensibleObjectBase
    {
        public TbWorkFlowGeneralMainHasten()
        {
        }

        /// <summary>
        /// Forwards to the base Deserialize. No entry is checked or converted here.
        /// </summary>
        public TbWorkFlowGeneralMainHasten(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string GeneralMainCode
        {
            get { if (GetValue("GeneralMainCode") != null && GetValue("GeneralMainCode") != "") return GetValue("GeneralMainCode"); else return null; }
            set { SetValue("GeneralMainCode", value); }
        }

        public string Title
        {
            get { if (GetValue("Title") != null && GetValue("Title") != "") return GetValue("Title"); else return null; }
            set { SetValue("Title", value); }
        }

        public string FQR
        {
            // Reads and writes the key "FQR" as text, with "" reading back as null. The other
            // short-named properties work the same way.
            get { if (GetValue("FQR") != null && GetValue("FQR") != "") return GetValue("FQR"); else return null; }
            set { SetValue("FQR", value); }
        }

        public string CBR
        {
            get { if (GetValue("CBR") != null && GetValue("CBR") != "") return GetValue("CBR"); else return null; }
            set { SetValue("CBR", value); }
        }

        public string BCBBM
        {
            get { if (GetValue("BCBBM") != null && GetValue("BCBBM") != "") return GetValue("BCBBM"); else return null; }
            set { SetValue("BCBBM", value); }
        }

        public string BCBR
        {
            get { if (GetValue("BCBR") != null && GetValue("BCBR") != "") return GetValue("BCBR"); else return null; }
            set { SetValue("BCBR", value); }
        }

        public string FQSJ
        {
            // Stored as plain text and never parsed, so the getter returns exactly the text that
            // was set.
            get { if (GetValue("FQSJ") != null && GetValue("FQSJ") != "") return GetValue("FQSJ"); else return null; }
            set { SetValue("FQSJ", value); }
        }

        public string ZXBLR
        {
            get { if (GetValue("ZXBLR") != null && GetValue("ZXBLR") != "") return GetValue("ZXBLR"); else return null; }
            set { SetValue("ZXBLR", value); }
        }

        public string ZXBLSJ
        {
            get { if (GetValue("ZXBLSJ") != null && GetValue("ZXBLSJ") != "") return GetValue("ZXBLSJ"); else return null; }
            set { SetValue("ZXBLSJ", value); }
        }

        public int CutID
        {
            // Parsed as Int32 here, while TbWorkFlowGeneralMain parses CutID as Int64. A stored
            // "3000000000" reads there but throws an OverflowException here.
            get { if (GetValue("CutID") != null && GetValue("CutID") != "") return Convert.ToInt32(GetValue("CutID")); else return 0; }
            set { SetValue("CutID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
