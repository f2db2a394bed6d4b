/*
 * Keeps one contract payment fee record in the keyed value store of ExtensibleObjectBase, each
 * property bound to the entry named like itself. Numeric reads return 0 when the entry is missing
 * or empty and otherwise convert the text with Convert.ToInt32, Convert.ToInt64 or
 * Convert.ToDecimal. Text reads return null in that case and the stored string otherwise. Writes
 * turn numbers into text with ToString and pass strings straight through, so every value reaches
 * the store as a string.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRContractPayFees : ExtensibleObjectBase
    {
        public TbHSPRContractPayFees()
        {
        }

        /// <summary>
        /// Restores the record by handing the serialization data to the base class's Deserialize;
        /// no per-property work is done here.
        /// </summary>
        public TbHSPRContractPayFees(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // GetValue runs up to three times per read and its result is not kept, so each read
            // reflects the store's current entry.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// Long IDs go through Convert.ToInt64, so an entry such as "12345678901" fits here, where
        /// an int property like CommID would throw OverflowException.
        /// </summary>
        public long FeesID
        {
            get { if (GetValue("FeesID") != null && GetValue("FeesID") != "") return Convert.ToInt64(GetValue("FeesID")); else return 0; }
            set { SetValue("FeesID", value.ToString()); }
        }

        public string SQLEx
        {
            // Setting null or "" and then reading both give null, so callers cannot tell an empty
            // string from an unset entry.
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

        public string FeesDueDate
        {
            // FeesDueDate, FeesStateDate, FeesEndDate, AccountsDueDate and PayDueDate are all
            // plain text, with no parsing and no ordering check between them.
            get { if (GetValue("FeesDueDate") != null && GetValue("FeesDueDate") != "") return GetValue("FeesDueDate"); else return null; }
            set { SetValue("FeesDueDate", value); }
        }

        public string FeesStateDate
        {
            get { if (GetValue("FeesStateDate") != null && GetValue("FeesStateDate") != "") return GetValue("FeesStateDate"); else return null; }
            set { SetValue("FeesStateDate", value); }
        }

        public string FeesEndDate
        {
            get { if (GetValue("FeesEndDate") != null && GetValue("FeesEndDate") != "") return GetValue("FeesEndDate"); else return null; }
            set { SetValue("FeesEndDate", value); }
        }

        public decimal DueAmount
        {
            // DueAmount, DebtsAmount and PayAmount are stored independently. For example, setting
            // PayAmount to 40 while DueAmount is 100 leaves DebtsAmount at whatever it already
            // held.
            get { if (GetValue("DueAmount") != null && GetValue("DueAmount") != "") return Convert.ToDecimal(GetValue("DueAmount")); else return 0; }
            set { SetValue("DueAmount", value.ToString()); }
        }

        public decimal DebtsAmount
        {
            get { if (GetValue("DebtsAmount") != null && GetValue("DebtsAmount") != "") return Convert.ToDecimal(GetValue("DebtsAmount")); else return 0; }
            set { SetValue("DebtsAmount", value.ToString()); }
        }

        public decimal PayAmount
        {
            get { if (GetValue("PayAmount") != null && GetValue("PayAmount") != "") return Convert.ToDecimal(GetValue("PayAmount")); else return 0; }
            set { SetValue("PayAmount", value.ToString()); }
        }

        public int IsCharge
        {
            // Any integer text is accepted, so IsCharge is not limited to 0 and 1; an absent entry
            // reads as 0, the same as a stored "0".
            get { if (GetValue("IsCharge") != null && GetValue("IsCharge") != "") return Convert.ToInt32(GetValue("IsCharge")); else return 0; }
            set { SetValue("IsCharge", value.ToString()); }
        }

        public string AccountsDueDate
        {
            get { if (GetValue("AccountsDueDate") != null && GetValue("AccountsDueDate") != "") return GetValue("AccountsDueDate"); else return null; }
            set { SetValue("AccountsDueDate", value); }
        }

        public int AccountFlag
        {
            // AccountFlag follows the same rule: the integer is kept as written, and an unset flag
            // cannot be told apart from 0.
            get { if (GetValue("AccountFlag") != null && GetValue("AccountFlag") != "") return Convert.ToInt32(GetValue("AccountFlag")); else return 0; }
            set { SetValue("AccountFlag", value.ToString()); }
        }

        public long ContID
        {
            get { if (GetValue("ContID") != null && GetValue("ContID") != "") return Convert.ToInt64(GetValue("ContID")); else return 0; }
            set { SetValue("ContID", value.ToString()); }
        }

        public string PayMode
        {
            // PayMode is free text, and this class holds no list of allowed values for it.
            get { if (GetValue("PayMode") != null && GetValue("PayMode") != "") return GetValue("PayMode"); else return null; }
            set { SetValue("PayMode", value); }
        }

        public string PayDueDate
        {
            get { if (GetValue("PayDueDate") != null && GetValue("PayDueDate") != "") return GetValue("PayDueDate"); else return null; }
            set { SetValue("PayDueDate", value); }
        }

        public string PayBillsSign
        {
            // Both sign properties hold whatever text is written and return null for an empty one.
            get { if (GetValue("PayBillsSign") != null && GetValue("PayBillsSign") != "") return GetValue("PayBillsSign"); else return null; }
            set { SetValue("PayBillsSign", value); }
        }

        public string UnitBillsSign
        {
            get { if (GetValue("UnitBillsSign") != null && GetValue("UnitBillsSign") != "") return GetValue("UnitBillsSign"); else return null; }
            set { SetValue("UnitBillsSign", value); }
        }

        public string FeesMemo
        {
            get { if (GetValue("FeesMemo") != null && GetValue("FeesMemo") != "") return GetValue("FeesMemo"); else return null; }
            set { SetValue("FeesMemo", value); }
        }
    }
}
