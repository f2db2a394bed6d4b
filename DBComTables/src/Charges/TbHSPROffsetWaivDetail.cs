/*
 * Keeps one detail record's values as strings through ExtensibleObjectBase's GetValue and
 * SetValue: long identifiers, an int CommID, text dates and user codes, four decimal amounts and
 * several int flags. Each getter returns its default for a null or empty entry and otherwise
 * parses the text, throwing if it is not a valid number of the property's type. Each setter stores
 * the ToString of its value. No property derives its value from another, so the amounts and flags
 * stay as their writers set them.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPROffsetWaivDetail : ExtensibleObjectBase
    {
        public TbHSPROffsetWaivDetail()
        {
        }

        /// <summary>
        /// Rebuilds the values from serialized data through the base Deserialize.
        /// </summary>
        public TbHSPROffsetWaivDetail(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // A stored "007" parses to 7L because Convert.ToInt64 ignores leading zeros, and
            // writing 7L back stores "7".
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long OffsetID
        {
            get { if (GetValue("OffsetID") != null && GetValue("OffsetID") != "") return Convert.ToInt64(GetValue("OffsetID")); else return 0; }
            set { SetValue("OffsetID", value.ToString()); }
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
            // CustID and RoomID are independent longs, and neither is checked against the other.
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
            // FeesDueDate is only text, so sorting or comparing values taken from it compares
            // strings, not dates, unless a caller parses them.
            get { if (GetValue("FeesDueDate") != null && GetValue("FeesDueDate") != "") return GetValue("FeesDueDate"); else return null; }
            set { SetValue("FeesDueDate", value); }
        }

        public decimal DebtsAmount
        {
            // DebtsAmount, OldWaivAmount, NewWaivAmount and OffsetAmount use separate keys, and no
            // setter here writes any key but its own.
            get { if (GetValue("DebtsAmount") != null && GetValue("DebtsAmount") != "") return Convert.ToDecimal(GetValue("DebtsAmount")); else return 0; }
            set { SetValue("DebtsAmount", value.ToString()); }
        }

        public decimal OldWaivAmount
        {
            get { if (GetValue("OldWaivAmount") != null && GetValue("OldWaivAmount") != "") return Convert.ToDecimal(GetValue("OldWaivAmount")); else return 0; }
            set { SetValue("OldWaivAmount", value.ToString()); }
        }

        public decimal NewWaivAmount
        {
            get { if (GetValue("NewWaivAmount") != null && GetValue("NewWaivAmount") != "") return Convert.ToDecimal(GetValue("NewWaivAmount")); else return 0; }
            set { SetValue("NewWaivAmount", value.ToString()); }
        }

        public decimal OffsetAmount
        {
            get { if (GetValue("OffsetAmount") != null && GetValue("OffsetAmount") != "") return Convert.ToDecimal(GetValue("OffsetAmount")); else return 0; }
            set { SetValue("OffsetAmount", value.ToString()); }
        }

        public long FeesID
        {
            get { if (GetValue("FeesID") != null && GetValue("FeesID") != "") return Convert.ToInt64(GetValue("FeesID")); else return 0; }
            set { SetValue("FeesID", value.ToString()); }
        }

        public long WaivID
        {
            // WaivID sits beside OffsetID as a second long key, and both read 0 until written.
            get { if (GetValue("WaivID") != null && GetValue("WaivID") != "") return Convert.ToInt64(GetValue("WaivID")); else return 0; }
            set { SetValue("WaivID", value.ToString()); }
        }

        public int TakeWise
        {
            // TakeWise has no allowed-value check, so any integer text parses and is returned.
            get { if (GetValue("TakeWise") != null && GetValue("TakeWise") != "") return Convert.ToInt32(GetValue("TakeWise")); else return 0; }
            set { SetValue("TakeWise", value.ToString()); }
        }

        public int IsAudit
        {
            get { if (GetValue("IsAudit") != null && GetValue("IsAudit") != "") return Convert.ToInt32(GetValue("IsAudit")); else return 0; }
            set { SetValue("IsAudit", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public int IsWaiv
        {
            // IsWaiv, IsAudit and IsDelete are ints, so 0 means both "written as 0" and "null or
            // empty".
            get { if (GetValue("IsWaiv") != null && GetValue("IsWaiv") != "") return Convert.ToInt32(GetValue("IsWaiv")); else return 0; }
            set { SetValue("IsWaiv", value.ToString()); }
        }

        public string WaivDate
        {
            // WaivDate is returned as the exact text set, with no date parsing or format check.
            get { if (GetValue("WaivDate") != null && GetValue("WaivDate") != "") return GetValue("WaivDate"); else return null; }
            set { SetValue("WaivDate", value); }
        }

        public string WaivUserCode
        {
            // WaivUserCode reads null for a null or empty entry, so callers must handle null
            // rather than an empty code.
            get { if (GetValue("WaivUserCode") != null && GetValue("WaivUserCode") != "") return GetValue("WaivUserCode"); else return null; }
            set { SetValue("WaivUserCode", value); }
        }

        public int CreYear
        {
            // CreYear and CreMonth are independent ints with no range check, so a month of "0" or
            // "13" reads back unchanged.
            get { if (GetValue("CreYear") != null && GetValue("CreYear") != "") return Convert.ToInt32(GetValue("CreYear")); else return 0; }
            set { SetValue("CreYear", value.ToString()); }
        }

        public int CreMonth
        {
            // A non-numeric month such as "Jan" throws FormatException here rather than reading as
            // 0.
            get { if (GetValue("CreMonth") != null && GetValue("CreMonth") != "") return Convert.ToInt32(GetValue("CreMonth")); else return 0; }
            set { SetValue("CreMonth", value.ToString()); }
        }
    }
}
