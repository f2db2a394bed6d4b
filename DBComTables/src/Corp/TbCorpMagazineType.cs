/*
 * Holds one record as named string values. CorpID is read with Convert.ToInt32, and TypeCode,
 * TypeName and SQLEx are read as text. Blanks read as 0 or null, and setters store text under the
 * same keys.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Corp
{
    [Serializable]
    public class TbCorpMagazineType : ExtensibleObjectBase
    {
        public TbCorpMagazineType()
        {
        }

        public TbCorpMagazineType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string TypeCode
        {
            // TypeCode is text, so a stored "007" keeps its leading zeros, which an int property
            // would drop.
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public int CorpID
        {
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        public string TypeName
        {
            get { if (GetValue("TypeName") != null && GetValue("TypeName") != "") return GetValue("TypeName"); else return null; }
            set { SetValue("TypeName", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
