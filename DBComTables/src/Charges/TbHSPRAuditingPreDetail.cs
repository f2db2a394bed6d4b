/*
 * Holds one detail record whose values are named text entries in ExtensibleObjectBase, with typed
 * properties bound to the key of the same name. Identifiers read as long or int and amounts as
 * decimal, converted from text on each read and back to text on each write. Null or empty text
 * reads as 0 for numbers and null for strings. No property is derived from another, so any sum or
 * balance among the amount fields must be kept by the code that sets them.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRAuditingPreDetail : ExtensibleObjectBase
    {
        public TbHSPRAuditingPreDetail()
        {
        }

        public TbHSPRAuditingPreDetail(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public long AuditID
        {
            get { if (GetValue("AuditID") != null && GetValue("AuditID") != "") return Convert.ToInt64(GetValue("AuditID")); else return 0; }
            set { SetValue("AuditID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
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

        public string FeesDueDate
        {
            get { if (GetValue("FeesDueDate") != null && GetValue("FeesDueDate") != "") return GetValue("FeesDueDate"); else return null; }
            set { SetValue("FeesDueDate", value); }
        }

        public decimal DebtsAmount
        {
            // Decimal text such as "150.75" reads back as 150.75. Text that is not a number makes
            // Convert.ToDecimal throw FormatException.
            get { if (GetValue("DebtsAmount") != null && GetValue("DebtsAmount") != "") return Convert.ToDecimal(GetValue("DebtsAmount")); else return 0; }
            set { SetValue("DebtsAmount", value.ToString()); }
        }

        public decimal OldPrecAmount
        {
            get { if (GetValue("OldPrecAmount") != null && GetValue("OldPrecAmount") != "") return Convert.ToDecimal(GetValue("OldPrecAmount")); else return 0; }
            set { SetValue("OldPrecAmount", value.ToString()); }
        }

        public decimal NewPrecAmount
        {
            get { if (GetValue("NewPrecAmount") != null && GetValue("NewPrecAmount") != "") return Convert.ToDecimal(GetValue("NewPrecAmount")); else return 0; }
            // OldPrecAmount and NewPrecAmount use separate keys, so setting one leaves the other
            // as it was.
            set { SetValue("NewPrecAmount", value.ToString()); }
        }

        public decimal OffsetAmount
        {
            get { if (GetValue("OffsetAmount") != null && GetValue("OffsetAmount") != "") return Convert.ToDecimal(GetValue("OffsetAmount")); else return 0; }
            // A negative amount is accepted: value.ToString() stores "-20" and the getter reads
            // back -20.
            set { SetValue("OffsetAmount", value.ToString()); }
        }

        public long FeesID
        {
            get { if (GetValue("FeesID") != null && GetValue("FeesID") != "") return Convert.ToInt64(GetValue("FeesID")); else return 0; }
            // FeesID and PrecID are plain longs with no check that they refer to any record, and 0
            // stands for both unset and set to 0.
            set { SetValue("FeesID", value.ToString()); }
        }

        public long PrecID
        {
            get { if (GetValue("PrecID") != null && GetValue("PrecID") != "") return Convert.ToInt64(GetValue("PrecID")); else return 0; }
            set { SetValue("PrecID", value.ToString()); }
        }

        public int TakeWise
        {
            get { if (GetValue("TakeWise") != null && GetValue("TakeWise") != "") return Convert.ToInt32(GetValue("TakeWise")); else return 0; }
            // Any int is stored and returned unchanged. The getter does not limit the value to a
            // fixed set of codes.
            set { SetValue("TakeWise", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
