/*
 * Holds one detail row in the base class's value store, with each property keyed by its own name.
 * Most fields are long IDs such as FeesID and ReceID, alongside two amounts, a date and a memo.
 * Getters convert stored text with Convert and return 0 or null for a null or empty value, while
 * setters store numbers in their ToString form and strings as given. The second constructor
 * rebuilds the object from serialized data through the base class.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRFeesConSignDetail : ExtensibleObjectBase
    {
        public TbHSPRFeesConSignDetail()
        {
        }

        /// <summary>
        /// Only forwards to Deserialize; no property is set directly.
        /// </summary>
        public TbHSPRFeesConSignDetail(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long RecdID
        {
            // RecdID and ReceID are separate keys, so setting one does not change the other. Each
            // parses as a long, so text like "12a" throws FormatException.
            get { if (GetValue("RecdID") != null && GetValue("RecdID") != "") return Convert.ToInt64(GetValue("RecdID")); else return 0; }
            set { SetValue("RecdID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public long FeesID
        {
            // FeesID reads as 0 when unset, which is indistinguishable from a stored 0.
            get { if (GetValue("FeesID") != null && GetValue("FeesID") != "") return Convert.ToInt64(GetValue("FeesID")); else return 0; }
            set { SetValue("FeesID", value.ToString()); }
        }

        public long ReceID
        {
            get { if (GetValue("ReceID") != null && GetValue("ReceID") != "") return Convert.ToInt64(GetValue("ReceID")); else return 0; }
            set { SetValue("ReceID", value.ToString()); }
        }

        public string ChargeMode
        {
            get { if (GetValue("ChargeMode") != null && GetValue("ChargeMode") != "") return GetValue("ChargeMode"); else return null; }
            set { SetValue("ChargeMode", value); }
        }

        public int AccountWay
        {
            get { if (GetValue("AccountWay") != null && GetValue("AccountWay") != "") return Convert.ToInt32(GetValue("AccountWay")); else return 0; }
            set { SetValue("AccountWay", value.ToString()); }
        }

        public decimal ChargeAmount
        {
            // ChargeAmount and LateFeeAmount are separate decimals, and no total is computed here.
            // Both read and write under the current culture, so 10.5 is stored as "10.5" under
            // en-US.
            get { if (GetValue("ChargeAmount") != null && GetValue("ChargeAmount") != "") return Convert.ToDecimal(GetValue("ChargeAmount")); else return 0; }
            set { SetValue("ChargeAmount", value.ToString()); }
        }

        public decimal LateFeeAmount
        {
            get { if (GetValue("LateFeeAmount") != null && GetValue("LateFeeAmount") != "") return Convert.ToDecimal(GetValue("LateFeeAmount")); else return 0; }
            set { SetValue("LateFeeAmount", value.ToString()); }
        }

        public string ChargeDate
        {
            // ChargeDate is plain text, so nothing here checks that it is a valid date.
            get { if (GetValue("ChargeDate") != null && GetValue("ChargeDate") != "") return GetValue("ChargeDate"); else return null; }
            set { SetValue("ChargeDate", value); }
        }

        public string FeesMemo
        {
            get { if (GetValue("FeesMemo") != null && GetValue("FeesMemo") != "") return GetValue("FeesMemo"); else return null; }
            set { SetValue("FeesMemo", value); }
        }

        public int IsDelete
        {
            // IsDelete is an int, and any value set is kept as is.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
