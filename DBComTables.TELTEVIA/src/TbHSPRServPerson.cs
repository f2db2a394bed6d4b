/*
 * Typed entity for one service staff row, backed by the string store of ExtensibleObjectBase. Each
 * property uses its own name as the key for GetValue and SetValue. PersonID and CommID convert
 * through text and read 0 when missing or empty, and the string properties read null in that case.
 * PersonID serves as the delete key and as the paged list's order column.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRServPerson : ExtensibleObjectBase
    {
        public TbHSPRServPerson()
        {
        }

        public TbHSPRServPerson(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long PersonID
        {
            // PersonID reads 0 until set. "31" reads 31, and non-numeric text throws
            // FormatException.
            get { if (GetValue("PersonID") != null && GetValue("PersonID") != "") return Convert.ToInt64(GetValue("PersonID")); else return 0; }
            set { SetValue("PersonID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string PersonSign
        {
            get { if (GetValue("PersonSign") != null && GetValue("PersonSign") != "") return GetValue("PersonSign"); else return null; }
            set { SetValue("PersonSign", value); }
        }

        public string PersonName
        {
            get { if (GetValue("PersonName") != null && GetValue("PersonName") != "") return GetValue("PersonName"); else return null; }
            set { SetValue("PersonName", value); }
        }

        public string Post
        {
            get { if (GetValue("Post") != null && GetValue("Post") != "") return GetValue("Post"); else return null; }
            set { SetValue("Post", value); }
        }

        /// <summary>
        /// PhotoName is kept as text, with no path or file checks in this class.
        /// </summary>
        public string PhotoName
        {
            get { if (GetValue("PhotoName") != null && GetValue("PhotoName") != "") return GetValue("PhotoName"); else return null; }
            set { SetValue("PhotoName", value); }
        }

        public string PersonIntro
        {
            get { if (GetValue("PersonIntro") != null && GetValue("PersonIntro") != "") return GetValue("PersonIntro"); else return null; }
            set { SetValue("PersonIntro", value); }
        }

        /// <summary>
        /// Tel is text, so leading zeros and separators are kept as stored.
        /// </summary>
        public string Tel
        {
            get { if (GetValue("Tel") != null && GetValue("Tel") != "") return GetValue("Tel"); else return null; }
            set { SetValue("Tel", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
