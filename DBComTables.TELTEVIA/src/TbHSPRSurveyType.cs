/*
 * Typed entity for one survey type row, backed by the string store of ExtensibleObjectBase. Each
 * property uses its own name as the key for GetValue and SetValue. SurveyTypeID, CommID and
 * IsDelete convert through text and read 0 when missing or empty, and the string properties read
 * null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRSurveyType : ExtensibleObjectBase
    {
        public TbHSPRSurveyType()
        {
        }

        public TbHSPRSurveyType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long SurveyTypeID
        {
            // SurveyTypeID is the delete and paging key. "9" reads 9, and non-numeric text throws
            // FormatException.
            get { if (GetValue("SurveyTypeID") != null && GetValue("SurveyTypeID") != "") return Convert.ToInt64(GetValue("SurveyTypeID")); else return 0; }
            set { SetValue("SurveyTypeID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string SurveyTypeName
        {
            get { if (GetValue("SurveyTypeName") != null && GetValue("SurveyTypeName") != "") return GetValue("SurveyTypeName"); else return null; }
            set { SetValue("SurveyTypeName", value); }
        }

        public int IsDelete
        {
            // IsDelete is an int, so "1" reads 1 and an unset value reads 0.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
