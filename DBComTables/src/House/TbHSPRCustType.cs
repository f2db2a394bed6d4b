/*
 * Exposes five ExtensibleObjectBase entries as properties. CustTypeID is read as Int64 and CommID
 * as Int32, each giving 0 when the entry is null or empty. Three strings give null in that case.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRCustType : ExtensibleObjectBase
    {
        public TbHSPRCustType()
        {
        }

        public TbHSPRCustType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long CustTypeID
        {
            // CustTypeID has the same Int64 width as TbHSPRCustomer.CustTypeID, so any value
            // accepted there reads back here without overflow.
            get { if (GetValue("CustTypeID") != null && GetValue("CustTypeID") != "") return Convert.ToInt64(GetValue("CustTypeID")); else return 0; }
            set { SetValue("CustTypeID", value.ToString()); }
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

        public string CustTypeSign
        {
            // An entry set to "" reads back as null, so an empty sign and an unset one look the
            // same to callers.
            get { if (GetValue("CustTypeSign") != null && GetValue("CustTypeSign") != "") return GetValue("CustTypeSign"); else return null; }
            set { SetValue("CustTypeSign", value); }
        }

        public string CustTypeName
        {
            get { if (GetValue("CustTypeName") != null && GetValue("CustTypeName") != "") return GetValue("CustTypeName"); else return null; }
            set { SetValue("CustTypeName", value); }
        }
    }
}
