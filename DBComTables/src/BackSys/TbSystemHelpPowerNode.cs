/*
 * Describes a help power node as typed properties over the inherited string store, using each
 * property's own name as the key. IID is a long; CorpID, InPopedom, NodeType and IsDelete are
 * ints; SQLEx, PNodeCode and PNodeName are text. Numeric reads give 0 for null or empty text and
 * throw from Convert for anything else that is not a valid integer in range. String reads give
 * null for empty text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.BackSys
{
    [Serializable]
    public class TbSystemHelpPowerNode : ExtensibleObjectBase
    {
        public TbSystemHelpPowerNode()
        {
        }

        public TbSystemHelpPowerNode(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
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

        public string PNodeCode
        {
            get { if (GetValue("PNodeCode") != null && GetValue("PNodeCode") != "") return GetValue("PNodeCode"); else return null; }
            set { SetValue("PNodeCode", value); }
        }

        public string PNodeName
        {
            get { if (GetValue("PNodeName") != null && GetValue("PNodeName") != "") return GetValue("PNodeName"); else return null; }
            set { SetValue("PNodeName", value); }
        }

        /// <summary>
        /// InPopedom and NodeType have the same names and int parsing as on TbSystemPowerNode, so a
        /// value such as 2 is stored as "2" in both.
        /// </summary>
        public int InPopedom
        {
            get { if (GetValue("InPopedom") != null && GetValue("InPopedom") != "") return Convert.ToInt32(GetValue("InPopedom")); else return 0; }
            set { SetValue("InPopedom", value.ToString()); }
        }

        public int NodeType
        {
            get { if (GetValue("NodeType") != null && GetValue("NodeType") != "") return Convert.ToInt32(GetValue("NodeType")); else return 0; }
            set { SetValue("NodeType", value.ToString()); }
        }

        /// <summary>
        /// IsDelete is written with ToString, so setting -1 stores "-1" and reads back as -1; only
        /// null or empty text yields 0.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
