/*
 * Carries one record as text in the ExtensibleObjectBase store, keyed by the property names, and
 * presents each entry through a typed property. Each getter checks the stored text first: null or
 * empty gives 0 for numbers and null for strings, and any other text is converted with the Convert
 * class. Setters store value.ToString() for numbers and the string itself otherwise. A value reads
 * back as it was set, except that 0 and an unset field look alike. No property checks ranges or
 * relations between fields.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRBillData : ExtensibleObjectBase
    {
        public TbHSPRBillData()
        {
        }

        /// <summary>
        /// Serialization constructor: the base class's Deserialize fills the store from info, so
        /// the properties read the restored text afterwards.
        /// </summary>
        public TbHSPRBillData(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // Convert.ToInt32 throws FormatException for non-numeric text and OverflowException
            // for text beyond the int range, such as "3000000000".
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long BillID
        {
            // Stored "123" reads back as 123. A missing entry or stored "" reads back as 0, the
            // same result as after setting BillID = 0.
            get { if (GetValue("BillID") != null && GetValue("BillID") != "") return Convert.ToInt64(GetValue("BillID")); else return 0; }
            set { SetValue("BillID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long BillTypeID
        {
            get { if (GetValue("BillTypeID") != null && GetValue("BillTypeID") != "") return Convert.ToInt64(GetValue("BillTypeID")); else return 0; }
            set { SetValue("BillTypeID", value.ToString()); }
        }

        public long BeginNum
        {
            // BeginNum and EndNum are parsed independently, so nothing here keeps BeginNum at or
            // below EndNum. Stored "000150" reads back as 150, so the leading zeros are lost.
            get { if (GetValue("BeginNum") != null && GetValue("BeginNum") != "") return Convert.ToInt64(GetValue("BeginNum")); else return 0; }
            set { SetValue("BeginNum", value.ToString()); }
        }

        public long EndNum
        {
            get { if (GetValue("EndNum") != null && GetValue("EndNum") != "") return Convert.ToInt64(GetValue("EndNum")); else return 0; }
            set { SetValue("EndNum", value.ToString()); }
        }

        public long ShareCount
        {
            get { if (GetValue("ShareCount") != null && GetValue("ShareCount") != "") return Convert.ToInt64(GetValue("ShareCount")); else return 0; }
            set { SetValue("ShareCount", value.ToString()); }
        }

        public decimal SumAmount
        {
            // The setter's ToString and Convert.ToDecimal both follow the current culture. Text
            // such as "12.50" reads back correctly only while the same decimal separator is in
            // effect.
            get { if (GetValue("SumAmount") != null && GetValue("SumAmount") != "") return Convert.ToDecimal(GetValue("SumAmount")); else return 0; }
            set { SetValue("SumAmount", value.ToString()); }
        }

        public decimal FixedAmount
        {
            get { if (GetValue("FixedAmount") != null && GetValue("FixedAmount") != "") return Convert.ToDecimal(GetValue("FixedAmount")); else return 0; }
            set { SetValue("FixedAmount", value.ToString()); }
        }

        public string RigUserCode
        {
            get { if (GetValue("RigUserCode") != null && GetValue("RigUserCode") != "") return GetValue("RigUserCode"); else return null; }
            set { SetValue("RigUserCode", value); }
        }

        public string IssueUserCode
        {
            get { if (GetValue("IssueUserCode") != null && GetValue("IssueUserCode") != "") return GetValue("IssueUserCode"); else return null; }
            set { SetValue("IssueUserCode", value); }
        }

        public string IssueDate
        {
            // Dates are kept as plain text with no parsing or format check. Any non-empty string
            // that is set comes back unchanged.
            get { if (GetValue("IssueDate") != null && GetValue("IssueDate") != "") return GetValue("IssueDate"); else return null; }
            set { SetValue("IssueDate", value); }
        }

        public int BillPurpose
        {
            get { if (GetValue("BillPurpose") != null && GetValue("BillPurpose") != "") return Convert.ToInt32(GetValue("BillPurpose")); else return 0; }
            set { SetValue("BillPurpose", value.ToString()); }
        }

        public string BillMemo
        {
            get { if (GetValue("BillMemo") != null && GetValue("BillMemo") != "") return GetValue("BillMemo"); else return null; }
            set { SetValue("BillMemo", value); }
        }

        public string CheckUserCode
        {
            get { if (GetValue("CheckUserCode") != null && GetValue("CheckUserCode") != "") return GetValue("CheckUserCode"); else return null; }
            set { SetValue("CheckUserCode", value); }
        }

        public string CheckDate
        {
            get { if (GetValue("CheckDate") != null && GetValue("CheckDate") != "") return GetValue("CheckDate"); else return null; }
            set { SetValue("CheckDate", value); }
        }

        public string ReceiveUserCode
        {
            get { if (GetValue("ReceiveUserCode") != null && GetValue("ReceiveUserCode") != "") return GetValue("ReceiveUserCode"); else return null; }
            set { SetValue("ReceiveUserCode", value); }
        }

        public int IsDelete
        {
            // Any integer is accepted and stored; nothing here limits the field to 0 or 1.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string LimitUserCode
        {
            get { if (GetValue("LimitUserCode") != null && GetValue("LimitUserCode") != "") return GetValue("LimitUserCode"); else return null; }
            set { SetValue("LimitUserCode", value); }
        }

        public string UseRange
        {
            // Setting an empty string stores "", but the getter reports null, so callers cannot
            // tell an empty UseRange from an unset one.
            get { if (GetValue("UseRange") != null && GetValue("UseRange") != "") return GetValue("UseRange"); else return null; }
            set { SetValue("UseRange", value); }
        }
    }
}
