/*
 * Holds one GSB agent settings row as a serializable object, storing each value as text in the
 * base class store under a key equal to the property name. IID is parsed as a long and CommID as
 * an int, and both read 0 when unset. Every other property is a string that reads null when empty.
 * The keys carry the GSB prefix where the property names do, so they stay distinct from the other
 * agent classes' keys.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRBankGSBAgentSet : ExtensibleObjectBase
    {
        public TbHSPRBankGSBAgentSet()
        {
        }

        /// <summary>
        /// Restores the instance solely through the base Deserialize call.
        /// </summary>
        public TbHSPRBankGSBAgentSet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // A long, so IDs beyond int range, such as "3000000000", parse without overflow.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string HashEncrypt
        {
            get { if (GetValue("HashEncrypt") != null && GetValue("HashEncrypt") != "") return GetValue("HashEncrypt"); else return null; }
            set { SetValue("HashEncrypt", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string GSBUserName
        {
            // GSBUserName, GSBUserPass and GSBAccount are plain strings with no parsing, and an
            // empty value reads null.
            get { if (GetValue("GSBUserName") != null && GetValue("GSBUserName") != "") return GetValue("GSBUserName"); else return null; }
            set { SetValue("GSBUserName", value); }
        }

        public string GSBUserPass
        {
            get { if (GetValue("GSBUserPass") != null && GetValue("GSBUserPass") != "") return GetValue("GSBUserPass"); else return null; }
            set { SetValue("GSBUserPass", value); }
        }

        public string GSBAccount
        {
            get { if (GetValue("GSBAccount") != null && GetValue("GSBAccount") != "") return GetValue("GSBAccount"); else return null; }
            set { SetValue("GSBAccount", value); }
        }

        public string MerchantID
        {
            get { if (GetValue("MerchantID") != null && GetValue("MerchantID") != "") return GetValue("MerchantID"); else return null; }
            set { SetValue("MerchantID", value); }
        }

        public string TradeOrganCode
        {
            // TradeOrganCode and SigningCode stay text, so codes with leading zeros keep them.
            get { if (GetValue("TradeOrganCode") != null && GetValue("TradeOrganCode") != "") return GetValue("TradeOrganCode"); else return null; }
            set { SetValue("TradeOrganCode", value); }
        }

        public string SigningCode
        {
            get { if (GetValue("SigningCode") != null && GetValue("SigningCode") != "") return GetValue("SigningCode"); else return null; }
            set { SetValue("SigningCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
