/*
 * Holds one row of IID, UserFilesCode, an int HTimes, a decimal HNums, BeginDate and EndDate
 * strings, and SQLEx, each read and written through the inherited string store. Numeric getters
 * parse on every call and return 0 for missing data, so a zero count and an absent count look the
 * same to callers.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelHolidayTotalize : ExtensibleObjectBase
    {
        public TbPersonnelHolidayTotalize()
        {
        }

        public TbPersonnelHolidayTotalize(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string UserFilesCode
        {
            get { if (GetValue("UserFilesCode") != null && GetValue("UserFilesCode") != "") return GetValue("UserFilesCode"); else return null; }
            set { SetValue("UserFilesCode", value); }
        }

        public int HTimes
        {
            // HTimes parses strictly as a whole number while HNums allows fractions, so stored "2"
            // works for both, but "2.5" works only for HNums and throws FormatException here.
            get { if (GetValue("HTimes") != null && GetValue("HTimes") != "") return Convert.ToInt32(GetValue("HTimes")); else return 0; }
            set { SetValue("HTimes", value.ToString()); }
        }

        public decimal HNums
        {
            get { if (GetValue("HNums") != null && GetValue("HNums") != "") return Convert.ToDecimal(GetValue("HNums")); else return 0; }
            set { SetValue("HNums", value.ToString()); }
        }

        public string BeginDate
        {
            // BeginDate and EndDate are stored and returned exactly as given, except that empty
            // text becomes null.
            get { if (GetValue("BeginDate") != null && GetValue("BeginDate") != "") return GetValue("BeginDate"); else return null; }
            set { SetValue("BeginDate", value); }
        }

        public string EndDate
        {
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
