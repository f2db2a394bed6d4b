/*
 * Holds one detail row of a pay get-mode in the inherited GetValue/SetValue slots. Identifiers are
 * exposed as long or int and the pay figures as decimal. Each getter returns its type's default, 0
 * or null, when the slot is null or empty, and otherwise converts or returns the text; each setter
 * writes the value as text. The five decimal properties are stored independently, and nothing here
 * computes PayCalResult or PayTotalResult from the others.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelPayGetModeDetail : ExtensibleObjectBase
    {
        public TbPersonnelPayGetModeDetail()
        {
        }

        public TbPersonnelPayGetModeDetail(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string GetModeCode
        {
            get { if (GetValue("GetModeCode") != null && GetValue("GetModeCode") != "") return GetValue("GetModeCode"); else return null; }
            set { SetValue("GetModeCode", value); }
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CorpCode
        {
            get { if (GetValue("CorpCode") != null && GetValue("CorpCode") != "") return Convert.ToInt32(GetValue("CorpCode")); else return 0; }
            set { SetValue("CorpCode", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public decimal PayStandard
        {
            // Decimal text is parsed and written with the current culture, so "1500.50" reads as
            // 1500.50 where the period is the decimal separator.
            get { if (GetValue("PayStandard") != null && GetValue("PayStandard") != "") return Convert.ToDecimal(GetValue("PayStandard")); else return 0; }
            set { SetValue("PayStandard", value.ToString()); }
        }

        public string PayCalConsult
        {
            get { if (GetValue("PayCalConsult") != null && GetValue("PayCalConsult") != "") return GetValue("PayCalConsult"); else return null; }
            set { SetValue("PayCalConsult", value); }
        }

        public decimal PayCalResult
        {
            // A stored "0" and a missing slot both read as 0, so a zero result and an unset one
            // look the same through this property.
            get { if (GetValue("PayCalResult") != null && GetValue("PayCalResult") != "") return Convert.ToDecimal(GetValue("PayCalResult")); else return 0; }
            set { SetValue("PayCalResult", value.ToString()); }
        }

        public decimal PayAdd
        {
            get { if (GetValue("PayAdd") != null && GetValue("PayAdd") != "") return Convert.ToDecimal(GetValue("PayAdd")); else return 0; }
            set { SetValue("PayAdd", value.ToString()); }
        }

        public decimal PayMinus
        {
            // Setting 12.30m stores "12.30", keeping the trailing zero, because decimal.ToString
            // preserves the value's scale.
            get { if (GetValue("PayMinus") != null && GetValue("PayMinus") != "") return Convert.ToDecimal(GetValue("PayMinus")); else return 0; }
            set { SetValue("PayMinus", value.ToString()); }
        }

        public decimal PayTotalResult
        {
            get { if (GetValue("PayTotalResult") != null && GetValue("PayTotalResult") != "") return Convert.ToDecimal(GetValue("PayTotalResult")); else return 0; }
            set { SetValue("PayTotalResult", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
