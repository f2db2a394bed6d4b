/*
 * Holds one record in a string store inherited from ExtensibleObjectBase. Each property reads and
 * writes the entry whose key is its own name, through GetValue and SetValue, so the typed
 * properties are views over that one shared store rather than separate fields. Integer and long
 * properties parse the text on each read and format it on each write. Text properties pass strings
 * through unchanged but report an empty value as null. One constructor starts with no entries and
 * the other refills them from serialized data through the base Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentDeviceCheck : ExtensibleObjectBase
    {
        public TbEquipmentDeviceCheck()
        {
        }

        /// <summary>
        /// The serialization runtime looks for a constructor with this signature when it rebuilds
        /// the object. This one hands info and context straight to the base Deserialize and does
        /// nothing else.
        /// </summary>
        public TbEquipmentDeviceCheck(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // A null or empty entry reads as 0, so a stored "0" and a missing value look the same.
            // Any other text goes to Convert.ToInt32: "17" gives 17, "abc" throws FormatException,
            // and "3000000000" throws OverflowException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            // Stores the number as decimal text, so 17 becomes "17", which the getter parses back
            // to 17.
            set { SetValue("CommID", value.ToString()); }
        }

        public long DCID
        {
            // Same null-or-empty-to-0 rule as CommID, but parsed with Convert.ToInt64, so
            // "3000000000" reads back as 3000000000 instead of overflowing.
            get { if (GetValue("DCID") != null && GetValue("DCID") != "") return Convert.ToInt64(GetValue("DCID")); else return 0; }
            set { SetValue("DCID", value.ToString()); }
        }

        public string SQLEx
        {
            // Empty text is reported as null, so setting "" and reading it back gives null. Any
            // other string comes back unchanged.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long DeviceID
        {
            get { if (GetValue("DeviceID") != null && GetValue("DeviceID") != "") return Convert.ToInt64(GetValue("DeviceID")); else return 0; }
            set { SetValue("DeviceID", value.ToString()); }
        }

        public long CPID
        {
            get { if (GetValue("CPID") != null && GetValue("CPID") != "") return Convert.ToInt64(GetValue("CPID")); else return 0; }
            set { SetValue("CPID", value.ToString()); }
        }

        public int CPMode
        {
            get { if (GetValue("CPMode") != null && GetValue("CPMode") != "") return Convert.ToInt32(GetValue("CPMode")); else return 0; }
            set { SetValue("CPMode", value.ToString()); }
        }

        public long CheckID
        {
            get { if (GetValue("CheckID") != null && GetValue("CheckID") != "") return Convert.ToInt64(GetValue("CheckID")); else return 0; }
            set { SetValue("CheckID", value.ToString()); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string SubmissionDate
        {
            // Kept as raw text with no date parsing or format check, so whatever string was set is
            // exactly what comes back.
            get { if (GetValue("SubmissionDate") != null && GetValue("SubmissionDate") != "") return GetValue("SubmissionDate"); else return null; }
            set { SetValue("SubmissionDate", value); }
        }

        public string SubmissionUser
        {
            get { if (GetValue("SubmissionUser") != null && GetValue("SubmissionUser") != "") return GetValue("SubmissionUser"); else return null; }
            set { SetValue("SubmissionUser", value); }
        }

        public string CalibrationUnit
        {
            get { if (GetValue("CalibrationUnit") != null && GetValue("CalibrationUnit") != "") return GetValue("CalibrationUnit"); else return null; }
            set { SetValue("CalibrationUnit", value); }
        }

        public string CalibrationUser
        {
            get { if (GetValue("CalibrationUser") != null && GetValue("CalibrationUser") != "") return GetValue("CalibrationUser"); else return null; }
            set { SetValue("CalibrationUser", value); }
        }

        public string Telephone
        {
            get { if (GetValue("Telephone") != null && GetValue("Telephone") != "") return GetValue("Telephone"); else return null; }
            set { SetValue("Telephone", value); }
        }

        public string CheckFee
        {
            // Plain text, not a number: neither read nor write applies any numeric conversion.
            get { if (GetValue("CheckFee") != null && GetValue("CheckFee") != "") return GetValue("CheckFee"); else return null; }
            set { SetValue("CheckFee", value); }
        }

        public string CalibrationState
        {
            get { if (GetValue("CalibrationState") != null && GetValue("CalibrationState") != "") return GetValue("CalibrationState"); else return null; }
            set { SetValue("CalibrationState", value); }
        }

        public string CheckResults
        {
            get { if (GetValue("CheckResults") != null && GetValue("CheckResults") != "") return GetValue("CheckResults"); else return null; }
            set { SetValue("CheckResults", value); }
        }

        public int IsDelete
        {
            // Reads 0 both when the entry is missing and when 0 was set, so callers cannot tell
            // the two apart.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string CPContent
        {
            get { if (GetValue("CPContent") != null && GetValue("CPContent") != "") return GetValue("CPContent"); else return null; }
            set { SetValue("CPContent", value); }
        }
    }
}
