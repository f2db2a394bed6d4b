/*
 * Holds one record as named string values. IID and CorpID are read as numbers and the other
 * properties as text. Blank values read as 0 or null, and setters store text under each property's
 * own key.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Corp
{
    [Serializable]
    public class TbCorpLeaveMessage : ExtensibleObjectBase
    {
        public TbCorpLeaveMessage()
        {
        }

        public TbCorpLeaveMessage(SerializationInfo info, StreamingContext context)
        {
            // Loads the values through the inherited Deserialize when .NET serialization rebuilds
            // the object.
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

        public string MessAge
        {
            // The key is "MessAge" with that exact casing, and the getter and setter share it.
            get { if (GetValue("MessAge") != null && GetValue("MessAge") != "") return GetValue("MessAge"); else return null; }
            set { SetValue("MessAge", value); }
        }

        public string SendDate
        {
            get { if (GetValue("SendDate") != null && GetValue("SendDate") != "") return GetValue("SendDate"); else return null; }
            set { SetValue("SendDate", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
