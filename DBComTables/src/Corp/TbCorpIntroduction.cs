/*
 * Holds one record's values as named strings in the inherited store and exposes each one as a
 * typed property. Each getter reads the string kept under its own key. InfoID and CorpID are
 * converted with Convert, and a null or empty value reads as 0 or null. Each setter writes the
 * value back as text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Corp
{
    [Serializable]
    public class TbCorpIntroduction : ExtensibleObjectBase
    {
        public TbCorpIntroduction()
        {
        }

        /// <summary>
        /// Matches the constructor signature that .NET serialization calls when it rebuilds an
        /// object. Unlike the empty constructor, it loads the values through the inherited
        /// Deserialize.
        /// </summary>
        public TbCorpIntroduction(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long InfoID
        {
            // Stored "42" reads as 42. Stored null or "" reads as 0, so a missing value and a real
            // 0 look the same.
            get { if (GetValue("InfoID") != null && GetValue("InfoID") != "") return Convert.ToInt64(GetValue("InfoID")); else return 0; }
            set { SetValue("InfoID", value.ToString()); }
        }

        public string InfoContent
        {
            get { if (GetValue("InfoContent") != null && GetValue("InfoContent") != "") return GetValue("InfoContent"); else return null; }
            set { SetValue("InfoContent", value); }
        }

        public int CorpID
        {
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        public string IssueDate
        {
            get { if (GetValue("IssueDate") != null && GetValue("IssueDate") != "") return GetValue("IssueDate"); else return null; }
            set { SetValue("IssueDate", value); }
        }

        public string InfoSource
        {
            get { if (GetValue("InfoSource") != null && GetValue("InfoSource") != "") return GetValue("InfoSource"); else return null; }
            set { SetValue("InfoSource", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
