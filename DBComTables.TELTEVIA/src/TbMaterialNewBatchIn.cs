/*
 * Exposes one record as typed properties whose names are the keys passed to the base GetValue and
 * SetValue. Integer and decimal fields are stored as text and parsed with Convert on every read.
 * Text fields come back as stored. A null or empty value yields null for text and 0 for numbers.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbMaterialNewBatchIn : ExtensibleObjectBase
    {
        public TbMaterialNewBatchIn()
        {
        }

        public TbMaterialNewBatchIn(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// This value is parsed as Int64, so values beyond Int32 range such as 3000000000
        /// round-trip, unlike CommID.
        /// </summary>
        public long BatchID
        {
            get { if (GetValue("BatchID") != null && GetValue("BatchID") != "") return Convert.ToInt64(GetValue("BatchID")); else return 0; }
            set { SetValue("BatchID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string InBatchCode
        {
            get { if (GetValue("InBatchCode") != null && GetValue("InBatchCode") != "") return GetValue("InBatchCode"); else return null; }
            set { SetValue("InBatchCode", value); }
        }

        public string InDep
        {
            get { if (GetValue("InDep") != null && GetValue("InDep") != "") return GetValue("InDep"); else return null; }
            set { SetValue("InDep", value); }
        }

        public string InMan
        {
            get { if (GetValue("InMan") != null && GetValue("InMan") != "") return GetValue("InMan"); else return null; }
            set { SetValue("InMan", value); }
        }

        /// <summary>
        /// The date is stored and returned as plain text, so its format is whatever the caller
        /// wrote.
        /// </summary>
        public string InDate
        {
            get { if (GetValue("InDate") != null && GetValue("InDate") != "") return GetValue("InDate"); else return null; }
            set { SetValue("InDate", value); }
        }

        public string DoMan
        {
            get { if (GetValue("DoMan") != null && GetValue("DoMan") != "") return GetValue("DoMan"); else return null; }
            set { SetValue("DoMan", value); }
        }

        public string AuditingMan
        {
            get { if (GetValue("AuditingMan") != null && GetValue("AuditingMan") != "") return GetValue("AuditingMan"); else return null; }
            set { SetValue("AuditingMan", value); }
        }

        public string InZD
        {
            get { if (GetValue("InZD") != null && GetValue("InZD") != "") return GetValue("InZD"); else return null; }
            set { SetValue("InZD", value); }
        }

        public decimal AmountSum
        {
            // Decimal text uses the current culture both ways. ToString writes 12.5m as "12.5"
            // under a culture with a '.' separator but "12,5" under one with a comma.
            // Convert.ToDecimal reads with the culture active at read time, so a culture change
            // between write and read can misparse or throw.
            get { if (GetValue("AmountSum") != null && GetValue("AmountSum") != "") return Convert.ToDecimal(GetValue("AmountSum")); else return 0; }
            set { SetValue("AmountSum", value.ToString()); }
        }

        /// <summary>
        /// AmountSum and InTotal are separate keys, and nothing here derives one from the other.
        /// </summary>
        public decimal InTotal
        {
            get { if (GetValue("InTotal") != null && GetValue("InTotal") != "") return Convert.ToDecimal(GetValue("InTotal")); else return 0; }
            set { SetValue("InTotal", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
