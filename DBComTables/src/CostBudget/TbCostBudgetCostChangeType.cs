/*
 * Serializable record with four text fields and two int fields, each a typed view over the base
 * class's keyed string store; reads map a null or empty string to null or 0, and the serialization
 * constructor passes restoration to the base Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.CostBudget
{
    [Serializable]
    public class TbCostBudgetCostChangeType : ExtensibleObjectBase
    {
        public TbCostBudgetCostChangeType()
        {
        }

        public TbCostBudgetCostChangeType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string Code
        {
            get { if (GetValue("Code") != null && GetValue("Code") != "") return GetValue("Code"); else return null; }
            set { SetValue("Code", value); }
        }

        public string CostChangeTypeCode
        {
            get { if (GetValue("CostChangeTypeCode") != null && GetValue("CostChangeTypeCode") != "") return GetValue("CostChangeTypeCode"); else return null; }
            set { SetValue("CostChangeTypeCode", value); }
        }

        public string CostChangeTypeName
        {
            get { if (GetValue("CostChangeTypeName") != null && GetValue("CostChangeTypeName") != "") return GetValue("CostChangeTypeName"); else return null; }
            set { SetValue("CostChangeTypeName", value); }
        }

        public int Sort
        {
            // Sort is numeric, so a stored "10" and "9" compare as 10 and 9 once read; a stored
            // "1.5" throws, because Convert.ToInt32 on a string accepts integers only.
            get { if (GetValue("Sort") != null && GetValue("Sort") != "") return Convert.ToInt32(GetValue("Sort")); else return 0; }
            set { SetValue("Sort", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            // Writes value.ToString(), so setting 0 stores "0", which reads back the same as an
            // unset field.
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
