/*
 * Holds one row with a string code, OrganCode, a name, TypeAttribute and JobTypeCode, three
 * Matching strings, and four decimals: BaseMoney, CompanyRate, PersonalRate and AppendMoney. All
 * values are kept as text in the inherited ExtensibleObjectBase store and converted on each get,
 * with 0 or null returned for missing or empty data. The class only stores these numbers and
 * computes nothing from the base and the rates.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelInsuranceType : ExtensibleObjectBase
    {
        public TbPersonnelInsuranceType()
        {
        }

        public TbPersonnelInsuranceType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string InsuranceTypeCode
        {
            get { if (GetValue("InsuranceTypeCode") != null && GetValue("InsuranceTypeCode") != "") return GetValue("InsuranceTypeCode"); else return null; }
            set { SetValue("InsuranceTypeCode", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string InsuranceTypeName
        {
            get { if (GetValue("InsuranceTypeName") != null && GetValue("InsuranceTypeName") != "") return GetValue("InsuranceTypeName"); else return null; }
            set { SetValue("InsuranceTypeName", value); }
        }

        public string TypeAttribute
        {
            get { if (GetValue("TypeAttribute") != null && GetValue("TypeAttribute") != "") return GetValue("TypeAttribute"); else return null; }
            set { SetValue("TypeAttribute", value); }
        }

        public decimal BaseMoney
        {
            // Written with the current culture's ToString and read back with Convert.ToDecimal, so
            // 3500.75 round-trips exactly as long as the culture stays the same.
            get { if (GetValue("BaseMoney") != null && GetValue("BaseMoney") != "") return Convert.ToDecimal(GetValue("BaseMoney")); else return 0; }
            set { SetValue("BaseMoney", value.ToString()); }
        }

        public decimal CompanyRate
        {
            // The rates are plain decimals with no range or scale check. Whether 0.08 or 8 stands
            // for eight percent depends entirely on the code that fills and reads them.
            get { if (GetValue("CompanyRate") != null && GetValue("CompanyRate") != "") return Convert.ToDecimal(GetValue("CompanyRate")); else return 0; }
            set { SetValue("CompanyRate", value.ToString()); }
        }

        public decimal PersonalRate
        {
            get { if (GetValue("PersonalRate") != null && GetValue("PersonalRate") != "") return Convert.ToDecimal(GetValue("PersonalRate")); else return 0; }
            set { SetValue("PersonalRate", value.ToString()); }
        }

        public string JobTypeCode
        {
            // JobTypeCode is a string, the same type as TbPersonnelJobType.JobTypeCode, and blank
            // text reads as null.
            get { if (GetValue("JobTypeCode") != null && GetValue("JobTypeCode") != "") return GetValue("JobTypeCode"); else return null; }
            set { SetValue("JobTypeCode", value); }
        }

        public decimal AppendMoney
        {
            // An unset AppendMoney reads as 0, not null, like the other amounts in this class.
            get { if (GetValue("AppendMoney") != null && GetValue("AppendMoney") != "") return Convert.ToDecimal(GetValue("AppendMoney")); else return 0; }
            set { SetValue("AppendMoney", value.ToString()); }
        }

        public string MatchingState
        {
            // MatchingState, MatchingBase and MatchingDetail are free text. Nothing here limits
            // them to a fixed set of values, and empty text reads back as null.
            get { if (GetValue("MatchingState") != null && GetValue("MatchingState") != "") return GetValue("MatchingState"); else return null; }
            set { SetValue("MatchingState", value); }
        }

        public string MatchingBase
        {
            get { if (GetValue("MatchingBase") != null && GetValue("MatchingBase") != "") return GetValue("MatchingBase"); else return null; }
            set { SetValue("MatchingBase", value); }
        }

        public string MatchingDetail
        {
            get { if (GetValue("MatchingDetail") != null && GetValue("MatchingDetail") != "") return GetValue("MatchingDetail"); else return null; }
            set { SetValue("MatchingDetail", value); }
        }

        public string SQLEx
        {
            // SQLEx follows the same rule as the other strings: empty or missing text reads back
            // as null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
