/*
 * Typed entity for one community activity row, kept as named string values in the
 * ExtensibleObjectBase it extends. Every property reads through GetValue and writes through
 * SetValue, under a key equal to its own name. Numeric properties convert to and from text; a
 * missing or empty value reads back as 0 for numbers and null for strings. The business methods
 * put an instance into an RDA object as its Item, and paging orders the activity view by ActDate.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRCommunityActivities : ExtensibleObjectBase
    {
        public TbHSPRCommunityActivities()
        {
        }

        /// <summary>
        /// This is the serialization constructor; Deserialize restores the stored values from info
        /// and context.
        /// </summary>
        public TbHSPRCommunityActivities(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long InfoID
        {
            // GetValue is called up to three times per read, with no caching. Null or "" gives 0,
            // and "105" gives 105. Non-numeric text makes Convert.ToInt64 throw FormatException,
            // and text beyond the long range throws OverflowException.
            get { if (GetValue("InfoID") != null && GetValue("InfoID") != "") return Convert.ToInt64(GetValue("InfoID")); else return 0; }
            set { SetValue("InfoID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string ActHeading
        {
            // A stored "" reads back as null, so empty and missing text look the same to callers.
            get { if (GetValue("ActHeading") != null && GetValue("ActHeading") != "") return GetValue("ActHeading"); else return null; }
            set { SetValue("ActHeading", value); }
        }

        public string ActPlace
        {
            get { if (GetValue("ActPlace") != null && GetValue("ActPlace") != "") return GetValue("ActPlace"); else return null; }
            set { SetValue("ActPlace", value); }
        }

        public string Moderator
        {
            get { if (GetValue("Moderator") != null && GetValue("Moderator") != "") return GetValue("Moderator"); else return null; }
            set { SetValue("Moderator", value); }
        }

        /// <summary>
        /// ActDate is plain text with no date parsing here. The paged list orders by the ActDate
        /// column.
        /// </summary>
        public string ActDate
        {
            get { if (GetValue("ActDate") != null && GetValue("ActDate") != "") return GetValue("ActDate"); else return null; }
            set { SetValue("ActDate", value); }
        }

        public string ActPeople
        {
            get { if (GetValue("ActPeople") != null && GetValue("ActPeople") != "") return GetValue("ActPeople"); else return null; }
            set { SetValue("ActPeople", value); }
        }

        public int IsAudit
        {
            // IsAudit is an int, so an unset value reads 0 and text such as "1" reads 1.
            get { if (GetValue("IsAudit") != null && GetValue("IsAudit") != "") return Convert.ToInt32(GetValue("IsAudit")); else return 0; }
            set { SetValue("IsAudit", value.ToString()); }
        }

        public string ActContent
        {
            get { if (GetValue("ActContent") != null && GetValue("ActContent") != "") return GetValue("ActContent"); else return null; }
            set { SetValue("ActContent", value); }
        }

        public string SQLEx
        {
            // SQLEx shares the store with the row fields and follows the same empty-to-null rule.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
