/*
 * Keeps one account record as text values in the ExtensibleObjectBase store, accessed by key. IID
 * is parsed as a long and CommID as an int, and both read 0 when empty. The company fields,
 * JDECorpID and SQLEx return their text, or null when it is null or "".
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.JDEVoucher
{
    [Serializable]
    public class TbJDEVoucherAccount : ExtensibleObjectBase
    {
        public TbJDEVoucherAccount()
        {
        }

        public TbJDEVoucherAccount(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// IID writes value.ToString() and parses back with Convert.ToInt64. Non-numeric stored
        /// text throws rather than reading as 0.
        /// </summary>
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

        /// <summary>
        /// CommID is limited to the int range here, like in TbJDEVoucherAccSubj.
        /// </summary>
        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string CompanyCode
        {
            get { if (GetValue("CompanyCode") != null && GetValue("CompanyCode") != "") return GetValue("CompanyCode"); else return null; }
            set { SetValue("CompanyCode", value); }
        }

        public string CompanyName
        {
            get { if (GetValue("CompanyName") != null && GetValue("CompanyName") != "") return GetValue("CompanyName"); else return null; }
            set { SetValue("CompanyName", value); }
        }

        /// <summary>
        /// An unset JDECorpID reads null here. The same key in TbJDEVoucherCorp reads "", so
        /// comparisons across the two must allow for both.
        /// </summary>
        public string JDECorpID
        {
            get { if (GetValue("JDECorpID") != null && GetValue("JDECorpID") != "") return GetValue("JDECorpID"); else return null; }
            set { SetValue("JDECorpID", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
