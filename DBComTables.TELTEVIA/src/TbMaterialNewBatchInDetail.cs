using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    /// <summary>
    /// Row object for one line of an incoming material batch, linked to a header by BatchID. Fields
    /// are stored as strings.
    /// </summary>
    [Serializable]
    public class TbMaterialNewBatchInDetail : ExtensibleObjectBase
    {
        public TbMaterialNewBatchInDetail()
        {
        }

        public TbMaterialNewBatchInDetail(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// IID, BatchID and AhvID read as 0 when absent or empty. Non-numeric text throws on read.
        /// </summary>
        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long BatchID
        {
            get { if (GetValue("BatchID") != null && GetValue("BatchID") != "") return Convert.ToInt64(GetValue("BatchID")); else return 0; }
            set { SetValue("BatchID", value.ToString()); }
        }

        public long AhvID
        {
            get { if (GetValue("AhvID") != null && GetValue("AhvID") != "") return Convert.ToInt64(GetValue("AhvID")); else return 0; }
            set { SetValue("AhvID", value.ToString()); }
        }

        /// <summary>
        /// Amount and unit price are stored separately, and no line total is computed here. Decimal
        /// text depends on the current culture, so 3.5 may be stored as "3,5".
        /// </summary>
        public decimal InAmount
        {
            get { if (GetValue("InAmount") != null && GetValue("InAmount") != "") return Convert.ToDecimal(GetValue("InAmount")); else return 0; }
            set { SetValue("InAmount", value.ToString()); }
        }

        public decimal InUnitPrice
        {
            get { if (GetValue("InUnitPrice") != null && GetValue("InUnitPrice") != "") return Convert.ToDecimal(GetValue("InUnitPrice")); else return 0; }
            set { SetValue("InUnitPrice", value.ToString()); }
        }

        /// <summary>
        /// Reads as 0 when missing or empty.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
