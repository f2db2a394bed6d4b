/*
 * Carries one record's values as named string fields in the inherited GetValue/SetValue store and
 * exposes them as typed properties. A getter returns the parsed field unless it is null or empty,
 * in which case it returns 0 for a number and null for text. A setter stores a number's ToString()
 * or the text as given.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRCustomerMemo : ExtensibleObjectBase
    {
        public TbHSPRCustomerMemo()
        {
        }

        public TbHSPRCustomerMemo(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long CustID
        {
            // GetValue runs up to three times per read. A non-numeric string such as "x1" makes
            // Convert.ToInt64 throw FormatException instead of falling back to 0.
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string MemoContent
        {
            get { if (GetValue("MemoContent") != null && GetValue("MemoContent") != "") return GetValue("MemoContent"); else return null; }
            set { SetValue("MemoContent", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
