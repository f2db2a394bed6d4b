/*
 * Holds one material check record as string entries in ExtensibleObjectBase. IID is parsed as a
 * long, and Amount and UnitPrice as decimals. MaterialCode, StoreroomCode and SQLEx return null
 * when empty, and the numeric getters fall back to 0 in that case.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Material
{
    [Serializable]
    public class TbMaterialCheck : ExtensibleObjectBase
    {
        public TbMaterialCheck()
        {
        }

        public TbMaterialCheck(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // Convert.ToInt64 parses the stored text, so "42" yields 42 and non-numeric text
            // throws; a missing IID reads as 0.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string MaterialCode
        {
            get { if (GetValue("MaterialCode") != null && GetValue("MaterialCode") != "") return GetValue("MaterialCode"); else return null; }
            set { SetValue("MaterialCode", value); }
        }

        public decimal Amount
        {
            // Amount and UnitPrice are stored separately, and no product of the two is computed
            // here.
            get { if (GetValue("Amount") != null && GetValue("Amount") != "") return Convert.ToDecimal(GetValue("Amount")); else return 0; }
            set { SetValue("Amount", value.ToString()); }
        }

        public decimal UnitPrice
        {
            get { if (GetValue("UnitPrice") != null && GetValue("UnitPrice") != "") return Convert.ToDecimal(GetValue("UnitPrice")); else return 0; }
            set { SetValue("UnitPrice", value.ToString()); }
        }

        public string StoreroomCode
        {
            get { if (GetValue("StoreroomCode") != null && GetValue("StoreroomCode") != "") return GetValue("StoreroomCode"); else return null; }
            set { SetValue("StoreroomCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
