/*
 * Carries one row with a UserCode, an InsuranceTypeCode, StartDate and EndDate strings, and two
 * decimal amounts, SingerMoney and CompanyMoney. Like the other classes in the namespace, it keeps
 * every value as text under the property's own key in ExtensibleObjectBase and converts it on each
 * access.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelInsurance : ExtensibleObjectBase
    {
        public TbPersonnelInsurance()
        {
        }

        public TbPersonnelInsurance(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string InsuranceTypeCode
        {
            // InsuranceTypeCode is a string here, the same type as the key of
            // TbPersonnelInsuranceType, whereas the handover type codes are longs.
            get { if (GetValue("InsuranceTypeCode") != null && GetValue("InsuranceTypeCode") != "") return GetValue("InsuranceTypeCode"); else return null; }
            set { SetValue("InsuranceTypeCode", value); }
        }

        public string StartDate
        {
            // The dates are plain strings with no format check, and blank text reads as null.
            get { if (GetValue("StartDate") != null && GetValue("StartDate") != "") return GetValue("StartDate"); else return null; }
            set { SetValue("StartDate", value); }
        }

        public string EndDate
        {
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        public decimal SingerMoney
        {
            // The two amounts are stored independently and no total is derived from them. A caller
            // that needs the sum adds them itself, for example 120.50 + 240.00 = 360.50, with an
            // unset amount counting as 0.
            get { if (GetValue("SingerMoney") != null && GetValue("SingerMoney") != "") return Convert.ToDecimal(GetValue("SingerMoney")); else return 0; }
            set { SetValue("SingerMoney", value.ToString()); }
        }

        public decimal CompanyMoney
        {
            get { if (GetValue("CompanyMoney") != null && GetValue("CompanyMoney") != "") return Convert.ToDecimal(GetValue("CompanyMoney")); else return 0; }
            set { SetValue("CompanyMoney", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
