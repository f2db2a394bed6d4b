/*
 * Holds one inbound line as string entries in ExtensibleObjectBase, carrying InBatchCode and
 * MaterialCode as plain text. IID is parsed as a long, and InAmount and InUnitPrice as decimals,
 * all falling back to 0 when empty. Text fields return null when empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Material
{
    [Serializable]
    public class TbMaterialIn : ExtensibleObjectBase
    {
        public TbMaterialIn()
        {
        }

        public TbMaterialIn(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string InBatchCode
        {
            // Only the text is stored; nothing here checks that a batch with this code exists.
            get { if (GetValue("InBatchCode") != null && GetValue("InBatchCode") != "") return GetValue("InBatchCode"); else return null; }
            set { SetValue("InBatchCode", value); }
        }

        public string MaterialCode
        {
            get { if (GetValue("MaterialCode") != null && GetValue("MaterialCode") != "") return GetValue("MaterialCode"); else return null; }
            set { SetValue("MaterialCode", value); }
        }

        public string InTime
        {
            // InTime is kept as text with no parsing, so its format is whatever the writer stored.
            get { if (GetValue("InTime") != null && GetValue("InTime") != "") return GetValue("InTime"); else return null; }
            set { SetValue("InTime", value); }
        }

        public decimal InAmount
        {
            // Setting 3m stores "3" and reads back as 3m; stored text that is not a decimal makes
            // Convert.ToDecimal throw a FormatException.
            get { if (GetValue("InAmount") != null && GetValue("InAmount") != "") return Convert.ToDecimal(GetValue("InAmount")); else return 0; }
            set { SetValue("InAmount", value.ToString()); }
        }

        public decimal InUnitPrice
        {
            get { if (GetValue("InUnitPrice") != null && GetValue("InUnitPrice") != "") return Convert.ToDecimal(GetValue("InUnitPrice")); else return 0; }
            set { SetValue("InUnitPrice", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
