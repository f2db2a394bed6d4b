/*
 * Holds one record as four typed properties plus SQLEx, all stored as text in ExtensibleObjectBase
 * under keys matching the property names. CustID, IID and CommID are parsed as Int64 on read and
 * give 0 when nothing is stored. CustInterests and SQLEx are returned as stored, with empty text
 * read as null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRCustomerInterests : ExtensibleObjectBase
    {
        public TbHSPRCustomerInterests()
        {
        }

        /// <summary>
        /// Runtime serialization constructor that forwards to the base Deserialize.
        /// </summary>
        public TbHSPRCustomerInterests(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public long IID
        {
            // Setting IID to 0 stores "0", which reads back as 0, the same result as leaving IID
            // unset.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public long CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string CustInterests
        {
            // CustInterests is a single string, so the class applies no splitting or parsing to
            // it.
            get { if (GetValue("CustInterests") != null && GetValue("CustInterests") != "") return GetValue("CustInterests"); else return null; }
            set { SetValue("CustInterests", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
