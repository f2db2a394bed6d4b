/*
 * Holds one bank entry as a serializable object. IID is parsed as a long from text in the base
 * class store and reads 0 when unset, while OrganCode, BankCode, BankName and SQLEx are strings
 * that read null when empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRBankInfo : ExtensibleObjectBase
    {
        public TbHSPRBankInfo()
        {
        }

        /// <summary>
        /// Fills the instance only through the base Deserialize call.
        /// </summary>
        public TbHSPRBankInfo(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string BankCode
        {
            // BankCode stays text, so a code such as "0102" is not reduced to 102.
            get { if (GetValue("BankCode") != null && GetValue("BankCode") != "") return GetValue("BankCode"); else return null; }
            set { SetValue("BankCode", value); }
        }

        public string BankName
        {
            get { if (GetValue("BankName") != null && GetValue("BankName") != "") return GetValue("BankName"); else return null; }
            set { SetValue("BankName", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
