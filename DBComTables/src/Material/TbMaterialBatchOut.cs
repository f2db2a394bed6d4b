/*
 * Represents one outbound batch as string entries in the ExtensibleObjectBase store, keyed by
 * property name. Text fields read back as null when empty. CutID is parsed as a long, CommID as an
 * int and the two totals as decimals, and all of them default to 0 when nothing is stored. The
 * serialization constructor passes its arguments to the base Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Material
{
    [Serializable]
    public class TbMaterialBatchOut : ExtensibleObjectBase
    {
        public TbMaterialBatchOut()
        {
        }

        public TbMaterialBatchOut(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string StoreroomCode
        {
            get { if (GetValue("StoreroomCode") != null && GetValue("StoreroomCode") != "") return GetValue("StoreroomCode"); else return null; }
            set { SetValue("StoreroomCode", value); }
        }

        public string OutBatchCode
        {
            get { if (GetValue("OutBatchCode") != null && GetValue("OutBatchCode") != "") return GetValue("OutBatchCode"); else return null; }
            set { SetValue("OutBatchCode", value); }
        }

        public long CutID
        {
            // Parsed as a 64-bit value, while CommID below uses 32 bits, so a stored CommID above
            // int.MaxValue throws an OverflowException.
            get { if (GetValue("CutID") != null && GetValue("CutID") != "") return Convert.ToInt64(GetValue("CutID")); else return 0; }
            set { SetValue("CutID", value.ToString()); }
        }

        public int CommID
        {
            // An empty or missing CommID reads as 0, the same as an explicit 0, so the two cannot
            // be told apart through this property.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string OutMan
        {
            get { if (GetValue("OutMan") != null && GetValue("OutMan") != "") return GetValue("OutMan"); else return null; }
            set { SetValue("OutMan", value); }
        }

        public string AuditingMan
        {
            get { if (GetValue("AuditingMan") != null && GetValue("AuditingMan") != "") return GetValue("AuditingMan"); else return null; }
            set { SetValue("AuditingMan", value); }
        }

        public decimal OutTotalAmount
        {
            // Written with decimal.ToString and parsed back with Convert.ToDecimal, so 12.5m
            // round-trips when the culture is the same on both sides.
            get { if (GetValue("OutTotalAmount") != null && GetValue("OutTotalAmount") != "") return Convert.ToDecimal(GetValue("OutTotalAmount")); else return 0; }
            set { SetValue("OutTotalAmount", value.ToString()); }
        }

        public decimal OutTotalMoney
        {
            get { if (GetValue("OutTotalMoney") != null && GetValue("OutTotalMoney") != "") return Convert.ToDecimal(GetValue("OutTotalMoney")); else return 0; }
            set { SetValue("OutTotalMoney", value.ToString()); }
        }

        public string DoMan
        {
            get { if (GetValue("DoMan") != null && GetValue("DoMan") != "") return GetValue("DoMan"); else return null; }
            set { SetValue("DoMan", value); }
        }

        public string OutDep
        {
            get { if (GetValue("OutDep") != null && GetValue("OutDep") != "") return GetValue("OutDep"); else return null; }
            set { SetValue("OutDep", value); }
        }

        public string OutDate
        {
            // OutDate is plain text: whatever format was stored comes back unchanged, and an empty
            // value reads as null.
            get { if (GetValue("OutDate") != null && GetValue("OutDate") != "") return GetValue("OutDate"); else return null; }
            set { SetValue("OutDate", value); }
        }

        public string InZD
        {
            // Uses the key "InZD", the same key name the inbound batch record uses.
            get { if (GetValue("InZD") != null && GetValue("InZD") != "") return GetValue("InZD"); else return null; }
            set { SetValue("InZD", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
