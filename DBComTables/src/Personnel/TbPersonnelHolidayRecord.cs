/*
 * Describes one row that adds HBeginDate and HEndDate to the IID, HYear, UserFilesCode and HNum
 * keys also used by TbPersonnelHolidayNum, with every value stored as text in the inherited value
 * store. The dates stay strings from end to end: nothing here parses or validates them.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelHolidayRecord : ExtensibleObjectBase
    {
        public TbPersonnelHolidayRecord()
        {
        }

        public TbPersonnelHolidayRecord(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // IID parses as a long, and a missing IID reads as 0, the same result as a row
            // explicitly given IID 0.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int HYear
        {
            get { if (GetValue("HYear") != null && GetValue("HYear") != "") return Convert.ToInt32(GetValue("HYear")); else return 0; }
            set { SetValue("HYear", value.ToString()); }
        }

        public string UserFilesCode
        {
            get { if (GetValue("UserFilesCode") != null && GetValue("UserFilesCode") != "") return GetValue("UserFilesCode"); else return null; }
            set { SetValue("UserFilesCode", value); }
        }

        public decimal HNum
        {
            // Kept as a decimal so half units such as 1.5 are preserved; blank text reads as 0.
            get { if (GetValue("HNum") != null && GetValue("HNum") != "") return Convert.ToDecimal(GetValue("HNum")); else return 0; }
            set { SetValue("HNum", value.ToString()); }
        }

        public string HBeginDate
        {
            // The setter accepts any text. No check ties HEndDate to HBeginDate, so an end earlier
            // than the start is stored unchanged.
            get { if (GetValue("HBeginDate") != null && GetValue("HBeginDate") != "") return GetValue("HBeginDate"); else return null; }
            set { SetValue("HBeginDate", value); }
        }

        public string HEndDate
        {
            get { if (GetValue("HEndDate") != null && GetValue("HEndDate") != "") return GetValue("HEndDate"); else return null; }
            set { SetValue("HEndDate", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
