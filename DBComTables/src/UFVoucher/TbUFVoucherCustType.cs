/*
 * Presents a record as typed properties over the inherited keyed store, each property reading and
 * writing the key of its own name. Every key except IsDirty is text and reads as null when missing
 * or empty. IsDirty is written with ToString() and parsed with Convert.ToInt32 on each read,
 * giving 0 when the key is absent or empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.UFVoucher
{
    [Serializable]
    public class TbUFVoucherCustType : ExtensibleObjectBase
    {
        public TbUFVoucherCustType()
        {
        }

        /// <summary>
        /// Serialization constructor; the inherited Deserialize restores the stored keys, and each
        /// property then reads its key on demand.
        /// </summary>
        public TbUFVoucherCustType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string CustTypeID
        {
            get { if (GetValue("CustTypeID") != null && GetValue("CustTypeID") != "") return GetValue("CustTypeID"); else return null; }
            set { SetValue("CustTypeID", value); }
        }

        public string CustTypeCode
        {
            get { if (GetValue("CustTypeCode") != null && GetValue("CustTypeCode") != "") return GetValue("CustTypeCode"); else return null; }
            set { SetValue("CustTypeCode", value); }
        }

        public string CustTypeName
        {
            get { if (GetValue("CustTypeName") != null && GetValue("CustTypeName") != "") return GetValue("CustTypeName"); else return null; }
            set { SetValue("CustTypeName", value); }
        }

        /// <summary>
        /// Stored and returned as is. Only an empty string is turned into null, so whitespace such
        /// as " " is returned unchanged.
        /// </summary>
        public string CustTypePID
        {
            get { if (GetValue("CustTypePID") != null && GetValue("CustTypePID") != "") return GetValue("CustTypePID"); else return null; }
            set { SetValue("CustTypePID", value); }
        }

        public int IsDirty
        {
            // A stored "1" reads as 1 and a missing key reads as 0; text that is not an integer
            // throws FormatException.
            get { if (GetValue("IsDirty") != null && GetValue("IsDirty") != "") return Convert.ToInt32(GetValue("IsDirty")); else return 0; }
            set { SetValue("IsDirty", value.ToString()); }
        }

        public string UpTimes
        {
            get { if (GetValue("UpTimes") != null && GetValue("UpTimes") != "") return GetValue("UpTimes"); else return null; }
            set { SetValue("UpTimes", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
