/*
 * Carries one row of an int InfoId, UserFilesCode, InsuranceTypeCode, AccountingDate, Money,
 * CompanyMoney and SQLEx. Values live in the inherited text store. Getters turn empty or missing
 * text into null or 0, and setters write numbers back through ToString.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelInsuranceDetail : ExtensibleObjectBase
    {
        public TbPersonnelInsuranceDetail()
        {
        }

        public TbPersonnelInsuranceDetail(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            // InfoId parses as an int, while IID elsewhere in the namespace is a long, so stored
            // text above 2147483647 throws OverflowException here.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public string UserFilesCode
        {
            // This row is keyed to a person through UserFilesCode, whereas TbPersonnelInsurance
            // uses UserCode.
            get { if (GetValue("UserFilesCode") != null && GetValue("UserFilesCode") != "") return GetValue("UserFilesCode"); else return null; }
            set { SetValue("UserFilesCode", value); }
        }

        public string InsuranceTypeCode
        {
            get { if (GetValue("InsuranceTypeCode") != null && GetValue("InsuranceTypeCode") != "") return GetValue("InsuranceTypeCode"); else return null; }
            set { SetValue("InsuranceTypeCode", value); }
        }

        public string AccountingDate
        {
            get { if (GetValue("AccountingDate") != null && GetValue("AccountingDate") != "") return GetValue("AccountingDate"); else return null; }
            set { SetValue("AccountingDate", value); }
        }

        public decimal Money
        {
            // Money and CompanyMoney each read as 0 when missing, so adding them never needs a
            // null check.
            get { if (GetValue("Money") != null && GetValue("Money") != "") return Convert.ToDecimal(GetValue("Money")); else return 0; }
            set { SetValue("Money", value.ToString()); }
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
