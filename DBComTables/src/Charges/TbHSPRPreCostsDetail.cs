/*
 * Keeps one detail record's values as strings through ExtensibleObjectBase's GetValue and
 * SetValue: long identifiers, an int CommID, a decimal amount, text for date, memo, user, bills
 * sign and charge mode, int flags, and four plural-named text fields. Every getter returns 0 or
 * null for a null or empty entry and otherwise converts the text, and every setter stores its
 * value as a string. Each key is read and written on its own, so consistency between the single
 * IDs and the plural text fields rests on whoever sets them.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRPreCostsDetail : ExtensibleObjectBase
    {
        public TbHSPRPreCostsDetail()
        {
        }

        /// <summary>
        /// Rebuilds the values through the base Deserialize instead of leaving the instance bare.
        /// </summary>
        public TbHSPRPreCostsDetail(SerializationInfo info, StreamingContext context)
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
            // RecdID is a long, so a stored "abc" throws FormatException on read rather than
            // returning 0.
            get { if (GetValue("RecdID") != null && GetValue("RecdID") != "") return Convert.ToInt64(GetValue("RecdID")); else return 0; }
            set { SetValue("RecdID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long PrecID
        {
            get { if (GetValue("PrecID") != null && GetValue("PrecID") != "") return Convert.ToInt64(GetValue("PrecID")); else return 0; }
            set { SetValue("PrecID", value.ToString()); }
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

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public decimal PrecAmount
        {
            // Convert.ToDecimal reads "1,000.50" as 1000.50m under a culture using comma grouping
            // and dot decimals, because group separators are accepted.
            get { if (GetValue("PrecAmount") != null && GetValue("PrecAmount") != "") return Convert.ToDecimal(GetValue("PrecAmount")); else return 0; }
            set { SetValue("PrecAmount", value.ToString()); }
        }

        public string PrecDate
        {
            // PrecDate is returned as stored text with no date parsing.
            get { if (GetValue("PrecDate") != null && GetValue("PrecDate") != "") return GetValue("PrecDate"); else return null; }
            set { SetValue("PrecDate", value); }
        }

        public string PrecMemo
        {
            get { if (GetValue("PrecMemo") != null && GetValue("PrecMemo") != "") return GetValue("PrecMemo"); else return null; }
            set { SetValue("PrecMemo", value); }
        }

        public string UserCode
        {
            // UserCode is stored as given, with no trimming or case change.
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string BillsSign
        {
            get { if (GetValue("BillsSign") != null && GetValue("BillsSign") != "") return GetValue("BillsSign"); else return null; }
            set { SetValue("BillsSign", value); }
        }

        public string ChargeMode
        {
            // ChargeMode is text while AccountWay is an int, and neither is checked against a list
            // of allowed values here.
            get { if (GetValue("ChargeMode") != null && GetValue("ChargeMode") != "") return GetValue("ChargeMode"); else return null; }
            set { SetValue("ChargeMode", value); }
        }

        public int AccountWay
        {
            get { if (GetValue("AccountWay") != null && GetValue("AccountWay") != "") return Convert.ToInt32(GetValue("AccountWay")); else return 0; }
            set { SetValue("AccountWay", value.ToString()); }
        }

        public int IsAudit
        {
            // IsAudit and IsDelete are ints, and 0 is both a stored value and the default for a
            // null or empty entry.
            get { if (GetValue("IsAudit") != null && GetValue("IsAudit") != "") return Convert.ToInt32(GetValue("IsAudit")); else return 0; }
            set { SetValue("IsAudit", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public long ReceID
        {
            // ReceID and HandID are independent longs, each 0 until written.
            get { if (GetValue("ReceID") != null && GetValue("ReceID") != "") return Convert.ToInt64(GetValue("ReceID")); else return 0; }
            set { SetValue("ReceID", value.ToString()); }
        }

        public long HandID
        {
            get { if (GetValue("HandID") != null && GetValue("HandID") != "") return Convert.ToInt64(GetValue("HandID")); else return 0; }
            set { SetValue("HandID", value.ToString()); }
        }

        public string CostIDs
        {
            // CostIDs is one string, not a list, and nothing here splits or joins it, so its
            // separator and format are whatever the writer used.
            get { if (GetValue("CostIDs") != null && GetValue("CostIDs") != "") return GetValue("CostIDs"); else return null; }
            set { SetValue("CostIDs", value); }
        }

        public string CostNames
        {
            // CostNames, like CostIDs, is not kept in step with CostID, because each setter writes
            // only its own key.
            get { if (GetValue("CostNames") != null && GetValue("CostNames") != "") return GetValue("CostNames"); else return null; }
            set { SetValue("CostNames", value); }
        }

        public string HandIDs
        {
            // HandIDs is independent of HandID, so HandID can read 0 while HandIDs holds text.
            get { if (GetValue("HandIDs") != null && GetValue("HandIDs") != "") return GetValue("HandIDs"); else return null; }
            set { SetValue("HandIDs", value); }
        }

        public string ParkNames
        {
            // ParkNames reads null both when never written and when set to an empty string.
            get { if (GetValue("ParkNames") != null && GetValue("ParkNames") != "") return GetValue("ParkNames"); else return null; }
            set { SetValue("ParkNames", value); }
        }
    }
}
