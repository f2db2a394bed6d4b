/*
 * Describes a power node, including its page link, target, title image, description, allowed
 * functions and sort position, as properties over the inherited string store keyed by each
 * property's name. InPopedom, NodeType and PNodeSort are ints that read 0 for null or empty text
 * and otherwise come from Convert.ToInt32. The rest are strings that read null for empty text.
 * String setters store any text without checking it.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.BackSys
{
    [Serializable]
    public class TbSystemPowerNode : ExtensibleObjectBase
    {
        public TbSystemPowerNode()
        {
        }

        /// <summary>
        /// Hands the serialization data to the inherited Deserialize; the getters then read the
        /// restored text.
        /// </summary>
        public TbSystemPowerNode(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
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
        /// URLPage and URLTarget are separate strings; this class neither joins nor validates them.
        /// </summary>
        public string URLPage
        {
            get { if (GetValue("URLPage") != null && GetValue("URLPage") != "") return GetValue("URLPage"); else return null; }
            set { SetValue("URLPage", value); }
        }

        public string URLTarget
        {
            get { if (GetValue("URLTarget") != null && GetValue("URLTarget") != "") return GetValue("URLTarget"); else return null; }
            set { SetValue("URLTarget", value); }
        }

        public string BackTitleImg
        {
            get { if (GetValue("BackTitleImg") != null && GetValue("BackTitleImg") != "") return GetValue("BackTitleImg"); else return null; }
            set { SetValue("BackTitleImg", value); }
        }

        public string Narrate
        {
            get { if (GetValue("Narrate") != null && GetValue("Narrate") != "") return GetValue("Narrate"); else return null; }
            set { SetValue("Narrate", value); }
        }

        public int InPopedom
        {
            get { if (GetValue("InPopedom") != null && GetValue("InPopedom") != "") return Convert.ToInt32(GetValue("InPopedom")); else return 0; }
            set { SetValue("InPopedom", value.ToString()); }
        }

        /// <summary>
        /// Functions is a single string; the class does not split or parse it, so any structure
        /// inside it is left to callers.
        /// </summary>
        public string Functions
        {
            get { if (GetValue("Functions") != null && GetValue("Functions") != "") return GetValue("Functions"); else return null; }
            set { SetValue("Functions", value); }
        }

        public int NodeType
        {
            get { if (GetValue("NodeType") != null && GetValue("NodeType") != "") return Convert.ToInt32(GetValue("NodeType")); else return 0; }
            set { SetValue("NodeType", value.ToString()); }
        }

        /// <summary>
        /// PNodeSort is an int, so nodes can be ordered numerically after reading; unset nodes read
        /// 0 and so all share that value.
        /// </summary>
        public int PNodeSort
        {
            get { if (GetValue("PNodeSort") != null && GetValue("PNodeSort") != "") return Convert.ToInt32(GetValue("PNodeSort")); else return 0; }
            set { SetValue("PNodeSort", value.ToString()); }
        }
    }
}
