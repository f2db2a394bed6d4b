/*
 * Presents one bill type record as typed properties over the ExtensibleObjectBase text store.
 * Numeric fields are parsed from text on every read and written back with ToString. String fields
 * pass through unchanged, except that empty text is reported as null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRBillType : ExtensibleObjectBase
    {
        public TbHSPRBillType()
        {
        }

        /// <summary>
        /// Serialization constructor; the base class's Deserialize restores the store from info.
        /// </summary>
        public TbHSPRBillType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long BillTypeID
        {
            // Stored "42" reads as 42, while text beyond the long range makes Convert.ToInt64
            // throw OverflowException.
            get { if (GetValue("BillTypeID") != null && GetValue("BillTypeID") != "") return Convert.ToInt64(GetValue("BillTypeID")); else return 0; }
            set { SetValue("BillTypeID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string BillTypeName
        {
            get { if (GetValue("BillTypeName") != null && GetValue("BillTypeName") != "") return GetValue("BillTypeName"); else return null; }
            set { SetValue("BillTypeName", value); }
        }

        public string Prefix
        {
            // An empty Prefix reads back as null, so code that calls string members on it, such as
            // Length, needs a null check. Postfix behaves the same way.
            get { if (GetValue("Prefix") != null && GetValue("Prefix") != "") return GetValue("Prefix"); else return null; }
            set { SetValue("Prefix", value); }
        }

        public string Postfix
        {
            get { if (GetValue("Postfix") != null && GetValue("Postfix") != "") return GetValue("Postfix"); else return null; }
            set { SetValue("Postfix", value); }
        }

        public int DigitCount
        {
            // Any int is accepted; nothing here keeps DigitCount positive.
            get { if (GetValue("DigitCount") != null && GetValue("DigitCount") != "") return Convert.ToInt32(GetValue("DigitCount")); else return 0; }
            set { SetValue("DigitCount", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public int IsFixed
        {
            get { if (GetValue("IsFixed") != null && GetValue("IsFixed") != "") return Convert.ToInt32(GetValue("IsFixed")); else return 0; }
            set { SetValue("IsFixed", value.ToString()); }
        }

        public decimal FixedAmount
        {
            // Read with Convert.ToDecimal under the current culture; "0" and an unset field both
            // give 0.
            get { if (GetValue("FixedAmount") != null && GetValue("FixedAmount") != "") return Convert.ToDecimal(GetValue("FixedAmount")); else return 0; }
            set { SetValue("FixedAmount", value.ToString()); }
        }

        public int BillKind
        {
            // The int setter can only store digits. Non-numeric text can reach the store only by
            // other means, such as deserialization, and then Convert.ToInt32 throws
            // FormatException when the property is read.
            get { if (GetValue("BillKind") != null && GetValue("BillKind") != "") return Convert.ToInt32(GetValue("BillKind")); else return 0; }
            set { SetValue("BillKind", value.ToString()); }
        }
    }
}
