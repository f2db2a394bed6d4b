/*
 * Holds one telephone list entry as string values in the inherited store, exposed through typed
 * properties. Contact fields such as TelNum, Phone, Mail and the name fields are plain text that
 * read back as null when missing or empty. InfoId parses as a 64-bit integer, while Sort,
 * CompanyNameSort, CommNameSort and DutySort parse as 32-bit integers. Each numeric getter returns
 * 0 when nothing is stored, so an unset order and an explicit 0 look alike.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Common
{
    [Serializable]
    public class TbCommonTelList : ExtensibleObjectBase
    {
        public TbCommonTelList()
        {
        }

        public TbCommonTelList(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long InfoId
        {
            // The numeric key here is named InfoId rather than IID. A value of "abc" makes
            // Convert.ToInt64 throw FormatException, because only null and "" fall back to 0.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt64(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        /// <summary>
        /// TelNum is kept as text, so leading zeros or a leading plus sign survive a round trip; no
        /// format check is made on set.
        /// </summary>
        public string TelNum
        {
            get { if (GetValue("TelNum") != null && GetValue("TelNum") != "") return GetValue("TelNum"); else return null; }
            set { SetValue("TelNum", value); }
        }

        public string Mark
        {
            get { if (GetValue("Mark") != null && GetValue("Mark") != "") return GetValue("Mark"); else return null; }
            set { SetValue("Mark", value); }
        }

        public string Duty
        {
            get { if (GetValue("Duty") != null && GetValue("Duty") != "") return GetValue("Duty"); else return null; }
            set { SetValue("Duty", value); }
        }

        public int Sort
        {
            // Sort uses Convert.ToInt32: "12" reads as 12, "" or a missing key reads as 0, and
            // "2147483648" throws OverflowException.
            get { if (GetValue("Sort") != null && GetValue("Sort") != "") return Convert.ToInt32(GetValue("Sort")); else return 0; }
            set { SetValue("Sort", value.ToString()); }
        }

        public string Phone
        {
            get { if (GetValue("Phone") != null && GetValue("Phone") != "") return GetValue("Phone"); else return null; }
            set { SetValue("Phone", value); }
        }

        /// <summary>
        /// Mail is not validated; any string is stored as given, and an empty string later reads as
        /// null.
        /// </summary>
        public string Mail
        {
            get { if (GetValue("Mail") != null && GetValue("Mail") != "") return GetValue("Mail"); else return null; }
            set { SetValue("Mail", value); }
        }

        public string CompanyName
        {
            get { if (GetValue("CompanyName") != null && GetValue("CompanyName") != "") return GetValue("CompanyName"); else return null; }
            set { SetValue("CompanyName", value); }
        }

        public string CommName
        {
            get { if (GetValue("CommName") != null && GetValue("CommName") != "") return GetValue("CommName"); else return null; }
            set { SetValue("CommName", value); }
        }

        public string OprName
        {
            get { if (GetValue("OprName") != null && GetValue("OprName") != "") return GetValue("OprName"); else return null; }
            set { SetValue("OprName", value); }
        }

        /// <summary>
        /// The three ordering values from here on follow the same 32-bit rule as Sort. Each is a
        /// separate key, so setting one leaves the others untouched.
        /// </summary>
        public int CompanyNameSort
        {
            get { if (GetValue("CompanyNameSort") != null && GetValue("CompanyNameSort") != "") return Convert.ToInt32(GetValue("CompanyNameSort")); else return 0; }
            set { SetValue("CompanyNameSort", value.ToString()); }
        }

        public int CommNameSort
        {
            get { if (GetValue("CommNameSort") != null && GetValue("CommNameSort") != "") return Convert.ToInt32(GetValue("CommNameSort")); else return 0; }
            set { SetValue("CommNameSort", value.ToString()); }
        }

        public int DutySort
        {
            get { if (GetValue("DutySort") != null && GetValue("DutySort") != "") return Convert.ToInt32(GetValue("DutySort")); else return 0; }
            set { SetValue("DutySort", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
