/*
 * Holds one record of identifiers, people fields, amounts and print counts as typed properties
 * over the base object's keyed string store. Getters read a key, map null or "" to 0 or null, and
 * otherwise convert the text with Convert or return it as is. Setters write the value's string
 * form under the same key. RefundAmount here is a string, while TbHSPRRefundFees keeps it as a
 * decimal, so copying it between the two classes needs an explicit conversion.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRRefundFeesReceipts : ExtensibleObjectBase
    {
        public TbHSPRRefundFeesReceipts()
        {
        }

        /// <summary>
        /// Rebuilds the stored values by passing SerializationInfo and StreamingContext to the base
        /// Deserialize; no setter runs on this path.
        /// </summary>
        public TbHSPRRefundFeesReceipts(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// ReceID reads through Convert.ToInt64: stored "7" gives 7, null or "" gives 0, and
        /// non-integer text throws FormatException.
        /// </summary>
        public long ReceID
        {
            get { if (GetValue("ReceID") != null && GetValue("ReceID") != "") return Convert.ToInt64(GetValue("ReceID")); else return 0; }
            set { SetValue("ReceID", value.ToString()); }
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

        public long BillTypeID
        {
            get { if (GetValue("BillTypeID") != null && GetValue("BillTypeID") != "") return Convert.ToInt64(GetValue("BillTypeID")); else return 0; }
            set { SetValue("BillTypeID", value.ToString()); }
        }

        public string AcceptMan
        {
            get { if (GetValue("AcceptMan") != null && GetValue("AcceptMan") != "") return GetValue("AcceptMan"); else return null; }
            set { SetValue("AcceptMan", value); }
        }

        public string DrawMoneyMan
        {
            get { if (GetValue("DrawMoneyMan") != null && GetValue("DrawMoneyMan") != "") return GetValue("DrawMoneyMan"); else return null; }
            set { SetValue("DrawMoneyMan", value); }
        }

        public string HandleMan
        {
            get { if (GetValue("HandleMan") != null && GetValue("HandleMan") != "") return GetValue("HandleMan"); else return null; }
            set { SetValue("HandleMan", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        /// <summary>
        /// RefundAmount is plain text in this class, so "150.00" and "150" are different stored
        /// values even though they parse to the same decimal; "" reads as null.
        /// </summary>
        public string RefundAmount
        {
            get { if (GetValue("RefundAmount") != null && GetValue("RefundAmount") != "") return GetValue("RefundAmount"); else return null; }
            set { SetValue("RefundAmount", value); }
        }

        public string RefundBillSNum
        {
            get { if (GetValue("RefundBillSNum") != null && GetValue("RefundBillSNum") != "") return GetValue("RefundBillSNum"); else return null; }
            set { SetValue("RefundBillSNum", value); }
        }

        public string RefundDate
        {
            get { if (GetValue("RefundDate") != null && GetValue("RefundDate") != "") return GetValue("RefundDate"); else return null; }
            set { SetValue("RefundDate", value); }
        }

        public string RefundMode
        {
            get { if (GetValue("RefundMode") != null && GetValue("RefundMode") != "") return GetValue("RefundMode"); else return null; }
            set { SetValue("RefundMode", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        /// <summary>
        /// PrintTime is an int; an unset value reads as 0, and stored text such as "1.5" throws
        /// FormatException.
        /// </summary>
        public int PrintTime
        {
            get { if (GetValue("PrintTime") != null && GetValue("PrintTime") != "") return Convert.ToInt32(GetValue("PrintTime")); else return 0; }
            set { SetValue("PrintTime", value.ToString()); }
        }

        public string PaperCode
        {
            get { if (GetValue("PaperCode") != null && GetValue("PaperCode") != "") return GetValue("PaperCode"); else return null; }
            set { SetValue("PaperCode", value); }
        }

        /// <summary>
        /// WithholdAmount is a decimal parsed with the current culture, unlike RefundAmount above,
        /// which is stored and returned as raw text.
        /// </summary>
        public decimal WithholdAmount
        {
            get { if (GetValue("WithholdAmount") != null && GetValue("WithholdAmount") != "") return Convert.ToDecimal(GetValue("WithholdAmount")); else return 0; }
            set { SetValue("WithholdAmount", value.ToString()); }
        }

        /// <summary>
        /// IsDelete is a plain int: a missing value and "0" both read as 0, and other integers come
        /// back as stored.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
