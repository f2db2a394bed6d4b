/*
 * Holds one accept record of a workflow as named text values in the ExtensibleObjectBase store and
 * shows them as typed properties. Each getter reads the entry whose key is the property's own
 * name. A missing or empty entry becomes null for the string properties and 0 for InfoID. Each
 * setter writes back under the same key, with numbers stored as their ToString text. The second
 * constructor passes serialized data to the base Deserialize, so the entries it restores are
 * whatever that method loads.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.WorkFlow
{
    /// <summary>
    /// Keeps no fields of its own. Every value goes through GetValue and SetValue, so the stored
    /// entries are the single source for all properties.
    /// </summary>
    [Serializable]
    public class TbWorkFlowAccept : ExtensibleObjectBase
    {
        public TbWorkFlowAccept()
        {
        }

        /// <summary>
        /// This constructor has the signature that runtime serialization uses for ISerializable
        /// types. It does nothing except forward info and context to the base.
        /// </summary>
        public TbWorkFlowAccept(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long InfoID
        {
            // GetValue runs one to three times here, because the && stops after a null. Both ""
            // and a missing entry give 0. Text that is not a number, such as "abc", makes
            // Convert.ToInt64 throw a FormatException.
            get { if (GetValue("InfoID") != null && GetValue("InfoID") != "") return Convert.ToInt64(GetValue("InfoID")); else return 0; }
            // A number is stored as text, so 42 is written as "42" and the getter parses it back
            // to 42.
            set { SetValue("InfoID", value.ToString()); }
        }

        public string GeneralMainCode
        {
            // Null and "" both read as null, so setting "" reads back as null. Every string
            // property below follows the same rule.
            get { if (GetValue("GeneralMainCode") != null && GetValue("GeneralMainCode") != "") return GetValue("GeneralMainCode"); else return null; }
            set { SetValue("GeneralMainCode", value); }
        }

        public string GeneralDecomposeCode
        {
            get { if (GetValue("GeneralDecomposeCode") != null && GetValue("GeneralDecomposeCode") != "") return GetValue("GeneralDecomposeCode"); else return null; }
            set { SetValue("GeneralDecomposeCode", value); }
        }

        public string Title
        {
            get { if (GetValue("Title") != null && GetValue("Title") != "") return GetValue("Title"); else return null; }
            set { SetValue("Title", value); }
        }

        public string CorpID
        {
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return GetValue("CorpID"); else return null; }
            set { SetValue("CorpID", value); }
        }

        public string DepName
        {
            get { if (GetValue("DepName") != null && GetValue("DepName") != "") return GetValue("DepName"); else return null; }
            set { SetValue("DepName", value); }
        }

        public string UserName
        {
            get { if (GetValue("UserName") != null && GetValue("UserName") != "") return GetValue("UserName"); else return null; }
            set { SetValue("UserName", value); }
        }

        public string FlowDegree
        {
            get { if (GetValue("FlowDegree") != null && GetValue("FlowDegree") != "") return GetValue("FlowDegree"); else return null; }
            set { SetValue("FlowDegree", value); }
        }

        public string State
        {
            get { if (GetValue("State") != null && GetValue("State") != "") return GetValue("State"); else return null; }
            set { SetValue("State", value); }
        }

        public string DisposeTime
        {
            // The time is kept as plain text and is never parsed, so its format is whatever the
            // caller passed in.
            get { if (GetValue("DisposeTime") != null && GetValue("DisposeTime") != "") return GetValue("DisposeTime"); else return null; }
            set { SetValue("DisposeTime", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
