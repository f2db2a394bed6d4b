/*
 * Holds one record as named string values. IID, CorpID and PageNum are converted to numbers, and
 * TypeCode, ImageName and SQLEx are returned as text. Blank values read as 0 or null, and setters
 * write text back under the same keys.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Corp
{
    [Serializable]
    public class TbCorpMagazine : ExtensibleObjectBase
    {
        public TbCorpMagazine()
        {
        }

        public TbCorpMagazine(SerializationInfo info, StreamingContext context)
        {
            // .NET serialization uses this to rebuild the object. The values are loaded by the
            // inherited Deserialize.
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

        public string TypeCode
        {
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public int PageNum
        {
            // Stored "3" reads as 3. A blank value also reads as 0, so page 0 and no page cannot
            // be told apart.
            get { if (GetValue("PageNum") != null && GetValue("PageNum") != "") return Convert.ToInt32(GetValue("PageNum")); else return 0; }
            set { SetValue("PageNum", value.ToString()); }
        }

        public string ImageName
        {
            get { if (GetValue("ImageName") != null && GetValue("ImageName") != "") return GetValue("ImageName"); else return null; }
            set { SetValue("ImageName", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
