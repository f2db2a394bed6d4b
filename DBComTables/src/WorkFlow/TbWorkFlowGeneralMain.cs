/*
 * Holds the main record of one workflow as text entries in the ExtensibleObjectBase store, keyed
 * by property name. WorkState is parsed as Int32 and CutID as Int64, and both fall back to 0 when
 * the entry is missing or empty. The string properties fall back to null. Setters write strings as
 * given and numbers through ToString. The serialization constructor restores the entries through
 * the base Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.WorkFlow
{
    /// <summary>
    /// Keeps no fields; every property goes through GetValue and SetValue. GeneralMainCode is a key
    /// name that TbWorkFlowAccept, TbWorkFlowGeneralDecompose and TbWorkFlowGeneralMainHasten also
    /// use.
    /// </summary>
    [Serializable]
    public class TbWorkFlowGeneralMain : ExtensibleObjectBase
    {
        public TbWorkFlowGeneralMain()
        {
        }

        /// <summary>
        /// Forwards serialized info to the base Deserialize. Numeric entries are not checked until
        /// their getters run.
        /// </summary>
        public TbWorkFlowGeneralMain(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int WorkState
        {
            // Setting 3 stores "3", which reads back as 3. "" or a missing entry gives 0, and text
            // that is not a number throws a FormatException.
            get { if (GetValue("WorkState") != null && GetValue("WorkState") != "") return Convert.ToInt32(GetValue("WorkState")); else return 0; }
            set { SetValue("WorkState", value.ToString()); }
        }

        public string GeneralMainCode
        {
            get { if (GetValue("GeneralMainCode") != null && GetValue("GeneralMainCode") != "") return GetValue("GeneralMainCode"); else return null; }
            set { SetValue("GeneralMainCode", value); }
        }

        public long CutID
        {
            // Parsed with Convert.ToInt64, so values up to 9223372036854775807 read back without
            // overflow.
            get { if (GetValue("CutID") != null && GetValue("CutID") != "") return Convert.ToInt64(GetValue("CutID")); else return 0; }
            set { SetValue("CutID", value.ToString()); }
        }

        public string Title
        {
            get { if (GetValue("Title") != null && GetValue("Title") != "") return GetValue("Title"); else return null; }
            set { SetValue("Title", value); }
        }

        public string FlowDegree
        {
            get { if (GetValue("FlowDegree") != null && GetValue("FlowDegree") != "") return GetValue("FlowDegree"); else return null; }
            set { SetValue("FlowDegree", value); }
        }

        public string Content
        {
            // Null and "" both come back as null, so callers should test for null, not for an
            // empty string.
            get { if (GetValue("Content") != null && GetValue("Content") != "") return GetValue("Content"); else return null; }
            set { SetValue("Content", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string DrafMan
        {
            get { if (GetValue("DrafMan") != null && GetValue("DrafMan") != "") return GetValue("DrafMan"); else return null; }
            set { SetValue("DrafMan", value); }
        }

        public string DrafDate
        {
            // The date is kept as text and never converted, so its format is whatever was set.
            get { if (GetValue("DrafDate") != null && GetValue("DrafDate") != "") return GetValue("DrafDate"); else return null; }
            set { SetValue("DrafDate", value); }
        }

        public string FinishDate
        {
            get { if (GetValue("FinishDate") != null && GetValue("FinishDate") != "") return GetValue("FinishDate"); else return null; }
            set { SetValue("FinishDate", value); }
        }

        public string DocumentID
        {
            get { if (GetValue("DocumentID") != null && GetValue("DocumentID") != "") return GetValue("DocumentID"); else return null; }
            set { SetValue("DocumentID", value); }
        }

        public string TYPE
        {
            // Uses the upper-case key "TYPE" for both read and write.
            get { if (GetValue("TYPE") != null && GetValue("TYPE") != "") return GetValue("TYPE"); else return null; }
            set { SetValue("TYPE", value); }
        }

        public string DocumentTypeCode
        {
            get { if (GetValue("DocumentTypeCode") != null && GetValue("DocumentTypeCode") != "") return GetValue("DocumentTypeCode"); else return null; }
            set { SetValue("DocumentTypeCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
