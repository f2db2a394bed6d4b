/*
 * Exposes one record of the inherited key-value store as typed properties, each reading and
 * writing the string under its own name. The int properties, CommID, SvImID and IsIssue, parse the
 * stored text on each read and store ToString() on write. The text properties return the stored
 * string, or null when it is absent or empty. Nothing links one property to another, so they may
 * be set in any order.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRServiceItem : ExtensibleObjectBase
    {
        public TbHSPRServiceItem()
        {
        }

        /// <summary>
        /// Used by .NET formatters for ISerializable types; it only forwards info and context to
        /// the inherited Deserialize.
        /// </summary>
        public TbHSPRServiceItem(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public int SvImID
        {
            // Stored "7" reads as 7; a missing entry reads as 0, which matches an explicitly
            // stored 0.
            get { if (GetValue("SvImID") != null && GetValue("SvImID") != "") return Convert.ToInt32(GetValue("SvImID")); else return 0; }
            set { SetValue("SvImID", value.ToString()); }
        }

        /// <summary>
        /// Only text passes through here; the class never executes or inspects it.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string ServType
        {
            get { if (GetValue("ServType") != null && GetValue("ServType") != "") return GetValue("ServType"); else return null; }
            set { SetValue("ServType", value); }
        }

        public string SvImName
        {
            get { if (GetValue("SvImName") != null && GetValue("SvImName") != "") return GetValue("SvImName"); else return null; }
            set { SetValue("SvImName", value); }
        }

        public string SvImContent
        {
            get { if (GetValue("SvImContent") != null && GetValue("SvImContent") != "") return GetValue("SvImContent"); else return null; }
            set { SetValue("SvImContent", value); }
        }

        public string SvImStandard
        {
            get { if (GetValue("SvImStandard") != null && GetValue("SvImStandard") != "") return GetValue("SvImStandard"); else return null; }
            set { SetValue("SvImStandard", value); }
        }

        public string ProvidedUnit
        {
            get { if (GetValue("ProvidedUnit") != null && GetValue("ProvidedUnit") != "") return GetValue("ProvidedUnit"); else return null; }
            set { SetValue("ProvidedUnit", value); }
        }

        public string LinkMan
        {
            get { if (GetValue("LinkMan") != null && GetValue("LinkMan") != "") return GetValue("LinkMan"); else return null; }
            set { SetValue("LinkMan", value); }
        }

        /// <summary>
        /// Held as text, so leading zeros and separators are kept exactly as stored.
        /// </summary>
        public string LinkManTel
        {
            get { if (GetValue("LinkManTel") != null && GetValue("LinkManTel") != "") return GetValue("LinkManTel"); else return null; }
            set { SetValue("LinkManTel", value); }
        }

        /// <summary>
        /// Any int round-trips, e.g. -1 is stored as "-1" and read back as -1. A stored "1.0"
        /// throws FormatException because Convert.ToInt32 does not accept a decimal point.
        /// </summary>
        public int IsIssue
        {
            get { if (GetValue("IsIssue") != null && GetValue("IsIssue") != "") return Convert.ToInt32(GetValue("IsIssue")); else return 0; }
            set { SetValue("IsIssue", value.ToString()); }
        }
    }
}
