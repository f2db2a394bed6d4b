/*
 * Represents one inbound batch as string entries in the ExtensibleObjectBase store, with one key
 * per property. Text fields such as InBatchCode, InMan and InDate return null when empty. CutID is
 * parsed as a long and the two totals as decimals, and each of these defaults to 0 when nothing is
 * stored. InDate is kept as text, so no date parsing or format check happens here.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Material
{
    [Serializable]
    public class TbMaterialBatchIn : ExtensibleObjectBase
    {
        public TbMaterialBatchIn()
        {
        }

        public TbMaterialBatchIn(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string InBatchCode
        {
            get { if (GetValue("InBatchCode") != null && GetValue("InBatchCode") != "") return GetValue("InBatchCode"); else return null; }
            set { SetValue("InBatchCode", value); }
        }

        public string StoreroomCode
        {
            get { if (GetValue("StoreroomCode") != null && GetValue("StoreroomCode") != "") return GetValue("StoreroomCode"); else return null; }
            set { SetValue("StoreroomCode", value); }
        }

        public long CutID
        {
            // Convert.ToInt64 accepts values beyond the int range, so "3000000000" reads as
            // 3000000000; non-numeric text throws.
            get { if (GetValue("CutID") != null && GetValue("CutID") != "") return Convert.ToInt64(GetValue("CutID")); else return 0; }
            set { SetValue("CutID", value.ToString()); }
        }

        public string InMan
        {
            get { if (GetValue("InMan") != null && GetValue("InMan") != "") return GetValue("InMan"); else return null; }
            set { SetValue("InMan", value); }
        }

        public string AuditingMan
        {
            get { if (GetValue("AuditingMan") != null && GetValue("AuditingMan") != "") return GetValue("AuditingMan"); else return null; }
            set { SetValue("AuditingMan", value); }
        }

        public decimal InTotalAmout
        {
            // Both accessors share the key "InTotalAmout"; changing it in only the getter or only
            // the setter would make stored values unreadable through this property.
            get { if (GetValue("InTotalAmout") != null && GetValue("InTotalAmout") != "") return Convert.ToDecimal(GetValue("InTotalAmout")); else return 0; }
            set { SetValue("InTotalAmout", value.ToString()); }
        }

        public decimal InTotalMoney
        {
            // Totals are kept as given and are not summed from any line items here; setting
            // 150.75m stores its ToString text and reads back as 150.75m under the same culture.
            get { if (GetValue("InTotalMoney") != null && GetValue("InTotalMoney") != "") return Convert.ToDecimal(GetValue("InTotalMoney")); else return 0; }
            set { SetValue("InTotalMoney", value.ToString()); }
        }

        public string DoMan
        {
            get { if (GetValue("DoMan") != null && GetValue("DoMan") != "") return GetValue("DoMan"); else return null; }
            set { SetValue("DoMan", value); }
        }

        public string InDep
        {
            get { if (GetValue("InDep") != null && GetValue("InDep") != "") return GetValue("InDep"); else return null; }
            set { SetValue("InDep", value); }
        }

        public string InDate
        {
            // An empty date string reads as null, so a null check is enough to detect a missing
            // date.
            get { if (GetValue("InDate") != null && GetValue("InDate") != "") return GetValue("InDate"); else return null; }
            set { SetValue("InDate", value); }
        }

        public string InZD
        {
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
