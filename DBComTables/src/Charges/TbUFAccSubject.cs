/*
 * Gives typed access to subject values held as text by key in the ExtensibleObjectBase store. Each
 * getter looks up its own key with GetValue. Missing or empty text becomes 0 for IID, CommID,
 * SubjectLevel and SubjectProperty, and null for the string properties. Other text is parsed with
 * Convert. Setters write value.ToString() or the string itself back through SetValue, so setting
 * SubjectLevel to 2 stores "2" and reads back 2.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbUFAccSubject : ExtensibleObjectBase
    {
        public TbUFAccSubject()
        {
        }

        /// <summary>
        /// Deserialization constructor: the implicit base parameterless constructor runs, then the
        /// inherited Deserialize restores the values.
        /// </summary>
        public TbUFAccSubject(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // IID is parsed as Int64; non-numeric text throws from Convert.ToInt64 instead of
            // yielding 0.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string SubjectType
        {
            get { if (GetValue("SubjectType") != null && GetValue("SubjectType") != "") return GetValue("SubjectType"); else return null; }
            set { SetValue("SubjectType", value); }
        }

        public string SubjectCode
        {
            // SubjectCode is text, so a code like "0101" keeps its leading zero, which an integer
            // property would drop.
            get { if (GetValue("SubjectCode") != null && GetValue("SubjectCode") != "") return GetValue("SubjectCode"); else return null; }
            set { SetValue("SubjectCode", value); }
        }

        public string SubjectName
        {
            get { if (GetValue("SubjectName") != null && GetValue("SubjectName") != "") return GetValue("SubjectName"); else return null; }
            set { SetValue("SubjectName", value); }
        }

        public int SubjectLevel
        {
            // SubjectLevel has no range check here: any integer text is accepted, and a missing
            // value reads as 0.
            get { if (GetValue("SubjectLevel") != null && GetValue("SubjectLevel") != "") return Convert.ToInt32(GetValue("SubjectLevel")); else return 0; }
            set { SetValue("SubjectLevel", value.ToString()); }
        }

        public int SubjectProperty
        {
            get { if (GetValue("SubjectProperty") != null && GetValue("SubjectProperty") != "") return Convert.ToInt32(GetValue("SubjectProperty")); else return 0; }
            set { SetValue("SubjectProperty", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
